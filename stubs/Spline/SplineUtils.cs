using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace SplineUtilities
{
	public static class SplineUtils
	{
		public static float WrapValue(float v, float start, float end, WrapMode wMode) { throw new System.NotImplementedException(); }
	}
}
