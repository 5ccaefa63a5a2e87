// Stand-in for iGUI.iGUITextureAnimation (iGUI UI plug-in): a frame animation of an image; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUITextureAnimation
	{
		public void playFromStart() { }

		public void stop() { }
	}
}
