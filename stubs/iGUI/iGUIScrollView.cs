// Stand-in for iGUI.iGUIScrollView (iGUI UI plug-in): a container that scrolls.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIScrollView : iGUI.iGUIContainer
	{
		public void setVerticalScrollPosition(float y) { }
		public iGUIElement[] allItems { get { return Array.FindAll(GetComponentsInChildren<iGUIElement>(), e => (object)e != (object)this); } }
	}
}
