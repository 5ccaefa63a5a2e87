// Stand-in for UnityEngine.Camera (Unity engine): view settings and a plain perspective projection onto the screen; nothing is drawn.
using System;

namespace UnityEngine
{
	public class Camera : UnityEngine.Behaviour
	{
		float m_Fov = 60f, m_Near = 0.3f, m_Far = 1000f;

		public float fieldOfView { get { return m_Fov; } set { m_Fov = value; } }
		public float nearClipPlane { get { return m_Near; } set { m_Near = value; } }
		public float farClipPlane { get { return m_Far; } set { m_Far = value; } }

		// the first enabled camera tagged "MainCamera"
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled)
						return c;
				}
				return null;
			}
		}

		// screen pixels from the bottom left; z is the distance in front of the camera
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float f = Screen.height * 0.5f / Mathf.Tan(m_Fov * 0.5f * Mathf.Deg2Rad);
			return new Vector3(Screen.width * 0.5f + p.x * f / p.z, Screen.height * 0.5f + p.y * f / p.z, p.z);
		}
	}
}
