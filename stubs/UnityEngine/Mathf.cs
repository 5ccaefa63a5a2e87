using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Mathf
	{
		public static float Abs(float f) { throw new System.NotImplementedException(); }
		public static float Clamp(float value, float min, float max) { throw new System.NotImplementedException(); }
		public static int FloorToInt(float f) { throw new System.NotImplementedException(); }
		public static float Lerp(float from, float to, float t) { throw new System.NotImplementedException(); }
		public static float LerpAngle(float a, float b, float t) { throw new System.NotImplementedException(); }
		public static float Log10(float f) { throw new System.NotImplementedException(); }
		public static float Round(float f) { throw new System.NotImplementedException(); }
	}
}
