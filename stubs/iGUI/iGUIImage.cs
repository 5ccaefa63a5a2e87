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
