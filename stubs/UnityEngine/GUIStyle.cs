using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public GUIStyle() { }
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
		public GUIStyleState normal { get; set; }
		public GUIStyleState onHover { get; set; }
		public GUIStyleState onNormal { get; set; }
	}
}
