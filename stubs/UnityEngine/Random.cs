using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Random
	{
		public static float Range(float min, float max) { throw new System.NotImplementedException(); }
		public static int Range(int min, int max) { throw new System.NotImplementedException(); }
	}
}
