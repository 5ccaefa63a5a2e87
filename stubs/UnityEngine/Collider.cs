// Stand-in for UnityEngine.Collider (Unity engine): a box in world space (a unit box unless a subclass gives its size),
// trigger flag, the rigidbody it belongs to, and a ray test against its bounds. Physics.Simulate does the contacts.
using System;

namespace UnityEngine
{
	public class Collider : UnityEngine.Component
	{
		bool m_Enabled = true;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public bool isTrigger { get; set; }
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }

		// the Rigidbody on this object or its nearest parent that has one
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		// world axis-aligned box around the local box (center, size) under the transform
		public Bounds bounds
		{
			get
			{
				Vector3 c = LocalCenter, e = LocalSize * 0.5f;
				Bounds b = new Bounds(transform.TransformPoint(c), Vector3.zero);
				for (int i = 0; i < 8; i++)
				{
					Vector3 p = transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z));
					b.Encapsulate(new Bounds(p, Vector3.zero));
				}
				return b;
			}
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			float d;
			hitInfo = new RaycastHit();
			if (!bounds.Slab(ray, out d) || d > maxDistance)
				return false;
			hitInfo = new RaycastHit(ray.GetPoint(d), d);
			return true;
		}
	}
}
