using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIDropDownList : iGUI.iGUIElement
	{
		public GUIContent[] options { get; set; }
		public int selectedIndex { get; set; }
	}
}
