using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class WheelCollider : UnityEngine.Collider
	{
		public float brakeTorque { get; set; }
		public WheelFrictionCurve forwardFriction { get; set; }
		public float motorTorque { get; set; }
		public WheelFrictionCurve sidewaysFriction { get; set; }
		public float steerAngle { get; set; }
		public float suspensionDistance { get; set; }
		public JointSpring suspensionSpring { get; set; }
	}
}
