using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIProgressBar : iGUI.iGUIElement
	{
		public float max { get; set; }
		public float value { get; set; }
	}
}
