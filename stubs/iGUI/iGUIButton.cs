// Stand-in for iGUI.iGUIButton (iGUI UI plug-in): a button as state (label, style); taps fire its handlers.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIButton : iGUI.iGUIElement
	{
	}
}
