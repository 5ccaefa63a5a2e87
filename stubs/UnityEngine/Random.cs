// Stand-in for UnityEngine.Random (Unity engine): Unity's ranges over System.Random.
using System;

namespace UnityEngine
{
	public class Random
	{
		static System.Random s_rng = new System.Random();
		static int s_seed;

		public static int seed { get { return s_seed; } set { s_seed = value; s_rng = new System.Random(value); } }
		// min and max inclusive
		public static float Range(float min, float max) { return min + (max - min) * (float)s_rng.NextDouble(); }
		// max exclusive
		public static int Range(int min, int max) { return max <= min ? min : s_rng.Next(min, max); }
	}
}
