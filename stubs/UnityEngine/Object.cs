using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public static void Destroy(Object obj) { }
		public static void DontDestroyOnLoad(Object target) { }
		public static Object FindObjectOfType(Type type) { throw new System.NotImplementedException(); }
		public static Object[] FindObjectsOfType(Type type) { throw new System.NotImplementedException(); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { throw new System.NotImplementedException(); }
		public string name { get; set; }
		public static bool operator !=(Object x, Object y) { throw new System.NotImplementedException(); }
		public static bool operator ==(Object x, Object y) { throw new System.NotImplementedException(); }
		public static implicit operator bool(Object exists) { throw new System.NotImplementedException(); }
	}
}
