using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public Vector3(float x, float y, float z) { }
		public static float Angle(Vector3 from, Vector3 to) { throw new System.NotImplementedException(); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { throw new System.NotImplementedException(); }
		public static float Magnitude(Vector3 a) { throw new System.NotImplementedException(); }
		public static Vector3 Normalize(Vector3 value) { throw new System.NotImplementedException(); }
		public static Vector3 Project(Vector3 vector, Vector3 onNormal) { throw new System.NotImplementedException(); }
		public static Vector3 down { get; }
		public static Vector3 forward { get; }
		public float magnitude { get { throw new System.NotImplementedException(); } }
		public Vector3 normalized { get { throw new System.NotImplementedException(); } }
		public static Vector3 right { get; }
		public static Vector3 up { get; }
		public static Vector3 zero { get; }
		public float x;
		public float y;
		public float z;
		public static Vector3 operator +(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
		public static Vector3 operator /(Vector3 a, float d) { throw new System.NotImplementedException(); }
		public static bool operator ==(Vector3 lhs, Vector3 rhs) { throw new System.NotImplementedException(); }
		public static bool operator !=(Vector3 lhs, Vector3 rhs) { throw new System.NotImplementedException(); }
		public static Vector3 operator *(Vector3 a, float d) { throw new System.NotImplementedException(); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { throw new System.NotImplementedException(); }
		public static Vector3 operator -(Vector3 a) { throw new System.NotImplementedException(); }
	}
}
