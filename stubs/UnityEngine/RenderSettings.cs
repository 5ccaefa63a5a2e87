using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class RenderSettings : UnityEngine.Object
	{
		public static bool fog { get; set; }
		public static Color fogColor { get; set; }
		public static float fogDensity { get; set; }
		public static float fogEndDistance { get; set; }
		public static float fogStartDistance { get; set; }
	}
}
