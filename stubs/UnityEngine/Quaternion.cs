using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Quaternion
	{
		public static Quaternion AngleAxis(float angle, Vector3 axis) { throw new System.NotImplementedException(); }
		public static Quaternion Euler(Vector3 euler) { throw new System.NotImplementedException(); }
		public static Quaternion Euler(float x, float y, float z) { throw new System.NotImplementedException(); }
		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection) { throw new System.NotImplementedException(); }
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { throw new System.NotImplementedException(); }
		public static Quaternion LookRotation(Vector3 forward) { throw new System.NotImplementedException(); }
		public Vector3 eulerAngles { get; set; }
		public static Quaternion identity { get; }
		public float w;
		public float x;
		public float y;
		public float z;
		public static Quaternion operator *(Quaternion lhs, Quaternion rhs) { throw new System.NotImplementedException(); }
		public static Vector3 operator *(Quaternion rotation, Vector3 point) { throw new System.NotImplementedException(); }
	}
}
