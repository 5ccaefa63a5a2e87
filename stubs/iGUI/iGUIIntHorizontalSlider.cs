using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIIntHorizontalSlider : iGUI.iGUIElement
	{
		public void setValueSilent(int v) { }
		public int allowedMax { get; set; }
		public int max { get; set; }
		public int value { get; set; }
	}
}
