using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : UnityEngine.Object
	{
		public Component GetComponent(Type type) { throw new System.NotImplementedException(); }
		public T GetComponent<T>() { throw new System.NotImplementedException(); }
		public T GetComponentInChildren<T>() { throw new System.NotImplementedException(); }
		public Component[] GetComponentsInChildren(Type t) { throw new System.NotImplementedException(); }
		public T[] GetComponentsInChildren<T>() { throw new System.NotImplementedException(); }
		public AudioSource audio { get; }
		public Camera camera { get; }
		public GameObject gameObject { get; }
		public GUITexture guiTexture { get; }
		public Renderer renderer { get; }
		public Rigidbody rigidbody { get; }
		public Transform transform { get; }
	}
}
