using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Color
	{
		public Color(float r, float g, float b, float a) { }
		public static Color Lerp(Color a, Color b, float t) { throw new System.NotImplementedException(); }
		public static Color gray { get; }
		public static Color green { get; }
		public static Color magenta { get; }
		public static Color red { get; }
		public static Color white { get; }
		public static Color yellow { get; }
		public float a;
		public float b;
		public float g;
		public float r;
	}
}
