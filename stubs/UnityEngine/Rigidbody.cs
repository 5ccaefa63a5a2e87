// Stand-in for UnityEngine.Rigidbody (Unity engine): moves its transform by its velocity (plus gravity and forces)
// and turns it by its angular velocity, once per Physics.Simulate step; kinematic bodies are left to the code.
using System;

namespace UnityEngine
{
	public class Rigidbody : UnityEngine.Component
	{
		float m_Mass = 1f, m_AngularDrag = 0.05f, m_MaxAngularVelocity = 7f;
		bool m_UseGravity = true;
		Quaternion m_InertiaTensorRotation = Quaternion.identity;
		Vector3 m_InertiaTensor = Vector3.zero;
		Vector3 m_Force, m_Torque;

		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float drag { get; set; }
		public bool useGravity { get { return m_UseGravity; } set { m_UseGravity = value; } }
		public bool isKinematic { get; set; }
		public Vector3 inertiaTensor { get { return m_InertiaTensor == Vector3.zero ? Vector3.one * (m_Mass / 6f) : m_InertiaTensor; } set { m_InertiaTensor = value; } }
		public Quaternion inertiaTensorRotation { get { return m_InertiaTensorRotation; } set { m_InertiaTensorRotation = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public void AddForce(Vector3 force) { m_Force += force; }
		public void AddTorque(Vector3 torque) { m_Torque += torque; }
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			AddForce(force);
			AddTorque(Vector3.Cross(position - transform.position, force));
		}

		// one fixed step: forces, gravity and drag change the velocities, which move and turn the transform
		internal void Step(float dt)
		{
			Vector3 force = m_Force, torque = m_Torque;
			m_Force = m_Torque = Vector3.zero;
			if (isKinematic)
				return;
			Vector3 v = velocity + force * (dt / m_Mass);
			if (m_UseGravity)
				v += Physics.gravity * dt;
			velocity = v * Mathf.Clamp01(1f - drag * dt);
			transform.position = transform.position + velocity * dt;

			// angular acceleration in the principal frame of the inertia tensor
			Quaternion frame = transform.rotation * m_InertiaTensorRotation;
			Vector3 local = Quaternion.Inverse(frame) * torque, it = inertiaTensor;
			local = new Vector3(it.x > 0f ? local.x / it.x : 0f, it.y > 0f ? local.y / it.y : 0f, it.z > 0f ? local.z / it.z : 0f);
			Vector3 w = (angularVelocity + frame * local * dt) * Mathf.Clamp01(1f - m_AngularDrag * dt);
			if (w.magnitude > m_MaxAngularVelocity)
				w = w.normalized * m_MaxAngularVelocity;
			angularVelocity = w;
			float speed = w.magnitude;
			if (speed > 0f)
				transform.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, w) * transform.rotation;
		}
	}
}
