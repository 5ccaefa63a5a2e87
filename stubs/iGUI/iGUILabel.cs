// Stand-in for iGUI.iGUILabel (iGUI UI plug-in): a text label as state.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUILabel : iGUI.iGUIElement
	{
	}
}
