// Stand-in for UnityEngine.Rect (Unity engine): a screen rectangle with its point test.
using System;

namespace UnityEngine
{
	/// <summary>
	/// Max edges are position plus size; Contains includes points on the min edges, not the max.
	/// </summary>
	public struct Rect
	{
		float m_x, m_y, m_w, m_h;

		public Rect(float x, float y, float width, float height) { m_x = x; m_y = y; m_w = width; m_h = height; }
		public float x { get { return m_x; } set { m_x = value; } }
		public float y { get { return m_y; } set { m_y = value; } }
		public float width { get { return m_w; } set { m_w = value; } }
		public float height { get { return m_h; } set { m_h = value; } }
		public float xMin { get { return m_x; } }
		public float yMin { get { return m_y; } }
		public float xMax { get { return m_x + m_w; } }
		public float yMax { get { return m_y + m_h; } }
		public Vector2 position { get { return new Vector2(m_x, m_y); } set { m_x = value.x; m_y = value.y; } }
		public bool Contains(Vector3 point) { return point.x >= xMin && point.x < xMax && point.y >= yMin && point.y < yMax; }
		public static bool operator ==(Rect a, Rect b) { return a.m_x == b.m_x && a.m_y == b.m_y && a.m_w == b.m_w && a.m_h == b.m_h; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
	}
}
