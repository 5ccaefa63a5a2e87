// Stand-in for SplineUtilities.SplineUtils (the spline asset's helpers): WrapValue keeps a param inside [start, end].
using System;
using UnityEngine;

namespace SplineUtilities
{
	public static class SplineUtils
	{
		public static float WrapValue(float v, float start, float end, WrapMode wMode)
		{
			float span = end - start;
			string mode = wMode == WrapMode.Clamp ? "Clamp" : wMode.ToString();
			if (span <= 0f || mode != "Loop" && mode != "PingPong") return Math.Clamp(v, Math.Min(start, end), Math.Max(start, end));
			float r = (v - start) % (mode == "Loop" ? span : 2f * span);
			if (r < 0f) r += mode == "Loop" ? span : 2f * span;
			return start + (r <= span ? r : 2f * span - r);
		}
	}
}
