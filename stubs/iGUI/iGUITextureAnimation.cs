// Stand-in for iGUI.iGUITextureAnimation (iGUI UI plug-in): a frame animation of an image as state; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUITextureAnimation
	{
		public string name;
		public bool isPlaying;
		public int frame;

		public void playFromStart()
		{
			frame = 0;
			isPlaying = true;
		}

		public void stop() { isPlaying = false; }
	}
}
