using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace iGUI
{
	public class iGUIScrollView : iGUI.iGUIContainer
	{
		public void setVerticalScrollPosition(float y) { }
		public iGUIElement[] allItems { get; set; }
	}
}
