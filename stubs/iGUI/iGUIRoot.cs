// Stand-in for iGUI.iGUIRoot (iGUI UI plug-in): the top container of a screen.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIRoot : iGUI.iGUIContainer
	{
		public bool dynamicFontResizing { get; set; }
	}
}
