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
