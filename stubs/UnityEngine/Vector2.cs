using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) { throw new System.NotImplementedException(); }
		public static Vector2 zero { get; }
		public float x;
		public float y;
		public static implicit operator Vector3(Vector2 v) { throw new System.NotImplementedException(); }
	}
}
