using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Input
	{
		public static bool GetKey(KeyCode key) { throw new System.NotImplementedException(); }
		public static bool GetKeyDown(KeyCode key) { throw new System.NotImplementedException(); }
		public static bool GetMouseButton(int button) { throw new System.NotImplementedException(); }
		public static Vector3 acceleration { get; }
		public static Vector3 mousePosition { get; }
		public static Touch[] touches { get; }
	}
}
