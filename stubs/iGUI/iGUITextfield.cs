// Stand-in for iGUI.iGUITextfield (iGUI UI plug-in): the typed text as state; the host sets value and fires _ValueChange.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUITextfield : iGUI.iGUIElement
	{
		public string value { get; set; } = "";
		public void focus() { }
	}
}
