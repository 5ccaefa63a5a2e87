using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : UnityEngine.Component
	{
		public Transform Find(string name) { throw new System.NotImplementedException(); }
		public Vector3 InverseTransformPoint(Vector3 position) { throw new System.NotImplementedException(); }
		public void LookAt(Vector3 worldPosition) { }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp) { }
		public void Rotate(Vector3 eulerAngles) { }
		public void RotateAround(Vector3 point, Vector3 axis, float angle) { }
		public Vector3 eulerAngles { get; set; }
		public Vector3 forward { get; set; }
		public Vector3 localEulerAngles { get; set; }
		public Quaternion localRotation { get; set; }
		public Transform parent { get; set; }
		public Vector3 position { get; set; }
		public Vector3 right { get; set; }
		public Transform root { get; }
		public Quaternion rotation { get; set; }
		public Vector3 up { get; set; }
	}
}
