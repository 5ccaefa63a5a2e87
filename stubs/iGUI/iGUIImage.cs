// Stand-in for iGUI.iGUIImage (iGUI UI plug-in): an image as state (its texture and scale mode).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIImage : iGUI.iGUIElement
	{
		public Texture image { get; set; }
		public ScaleMode scaleMode { get; set; }
	}
}
