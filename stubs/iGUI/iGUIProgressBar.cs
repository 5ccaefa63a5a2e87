// Stand-in for iGUI.iGUIProgressBar (iGUI UI plug-in): progress value and max as state.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIProgressBar : iGUI.iGUIElement
	{
		public float max { get; set; } = 100f;
		public float value { get; set; }
	}
}
