// Stand-in for iGUI.iGUISwitch (iGUI UI plug-in): an on/off switch as state.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUISwitch : iGUI.iGUIElement
	{
	}
}
