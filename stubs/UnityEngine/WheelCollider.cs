// Stand-in for UnityEngine.WheelCollider (Unity engine): wheel settings, held; it takes no part in the overlap tests or raycasts.
namespace UnityEngine
{
	public class WheelCollider : UnityEngine.Collider
	{
		public float brakeTorque { get; set; }
		public float motorTorque { get; set; }
		public float steerAngle { get; set; }
		public float suspensionDistance { get; set; }
		public JointSpring suspensionSpring { get; set; }
		public WheelFrictionCurve forwardFriction { get; set; }
		public WheelFrictionCurve sidewaysFriction { get; set; }
	}
}
