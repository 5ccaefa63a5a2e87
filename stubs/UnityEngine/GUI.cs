using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) { }
	}
}
