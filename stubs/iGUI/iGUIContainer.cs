// Stand-in for iGUI.iGUIContainer (iGUI UI plug-in): an element that holds others (its child GameObjects).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIContainer : iGUI.iGUIElement
	{
	}
}
