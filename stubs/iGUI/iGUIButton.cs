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
