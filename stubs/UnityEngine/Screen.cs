using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Screen
	{
		public static int height { get; }
		public static int sleepTimeout { get; set; }
		public static int width { get; }
	}
}
