using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIContent
	{
		public string text { get; set; }
	}
}
