// Stand-in for iGUI.iGUIDropDownList (iGUI UI plug-in): options and the selected index; the host sets selectedIndex and calls ValueChange().
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIDropDownList : iGUI.iGUIElement
	{
		public GUIContent[] options { get; set; } = new GUIContent[0];
		public int selectedIndex { get; set; }
	}
}
