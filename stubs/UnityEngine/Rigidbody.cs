using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : UnityEngine.Component
	{
		public void AddForce(Vector3 force) { }
		public void AddForceAtPosition(Vector3 force, Vector3 position) { }
		public Vector3 angularVelocity { get; set; }
		public Vector3 inertiaTensor { get; set; }
		public Quaternion inertiaTensorRotation { get; set; }
		public bool isKinematic { get; set; }
		public Quaternion rotation { get; set; }
		public bool useGravity { get; set; }
		public Vector3 velocity { get; set; }
	}
}
