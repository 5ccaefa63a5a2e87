using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : UnityEngine.Object
	{
		public Component AddComponent(string className) { throw new System.NotImplementedException(); }
		public static GameObject Find(string name) { throw new System.NotImplementedException(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { throw new System.NotImplementedException(); }
		public static GameObject FindWithTag(string tag) { throw new System.NotImplementedException(); }
		public Component GetComponent(Type type) { throw new System.NotImplementedException(); }
		public Component GetComponent(string type) { throw new System.NotImplementedException(); }
		public T GetComponent<T>() { throw new System.NotImplementedException(); }
		public T[] GetComponentsInChildren<T>() { throw new System.NotImplementedException(); }
		public AudioSource audio { get; }
		public Light light { get; }
		public Rigidbody rigidbody { get; }
		public Transform transform { get; }
	}
}
