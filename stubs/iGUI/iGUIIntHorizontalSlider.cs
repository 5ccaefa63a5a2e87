// Stand-in for iGUI.iGUIIntHorizontalSlider (iGUI UI plug-in): an int slider as state; the host sets value and calls DragEnd().
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIIntHorizontalSlider : iGUI.iGUIElement
	{
		public int max { get; set; }
		public int allowedMax { get; set; }
		public int value { get; set; }

		// Sets the value without calling the value-change handler.
		public void setValueSilent(int v) { value = v; }
	}
}
