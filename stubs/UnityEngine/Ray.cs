// Stand-in for UnityEngine.Ray (Unity engine): an origin and a unit direction.
using System;

namespace UnityEngine
{
	public struct Ray
	{
		Vector3 m_origin, m_direction;

		public Vector3 origin { get { return m_origin; } set { m_origin = value; } }
		public Vector3 direction { get { return m_direction; } set { m_direction = value.normalized; } }
		public Vector3 GetPoint(float distance) { return m_origin + m_direction * distance; }
	}
}
