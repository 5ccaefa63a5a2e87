using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUITextfield : iGUI.iGUIElement
	{
		public void focus() { }
		public string value { get; set; }
	}
}
