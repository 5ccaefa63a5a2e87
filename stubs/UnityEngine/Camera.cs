using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : UnityEngine.Behaviour
	{
		public Vector3 WorldToScreenPoint(Vector3 position) { throw new System.NotImplementedException(); }
		public float farClipPlane { get; set; }
		public float fieldOfView { get; set; }
		public static Camera main { get; }
		public float nearClipPlane { get; set; }
	}
}
