// Stand-in for UnityEngine.Physics (Unity engine): the fixed step (rigidbodies move, then box overlap tests send
// OnTriggerEnter / OnCollisionEnter once per contact begin, and a body stops against a collider without a rigidbody)
// and raycasts against the colliders' world boxes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		// pairs in contact after the last step, and each collider's box then (a moving body is tested over its sweep)
		static HashSet<Pair> s_Contacts = new HashSet<Pair>();
		static Dictionary<Collider, Bounds> s_LastBounds = new Dictionary<Collider, Bounds>();

		struct Pair : IEquatable<Pair>
		{
			public Collider A, B;
			public bool Equals(Pair o) { return ReferenceEquals(A, o.A) && ReferenceEquals(B, o.B); }
			public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(A) * 31 + System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(B); }
		}

		// Called by the player loop once per fixed step.
		public static void Simulate(float step)
		{
			foreach (Rigidbody rb in (Rigidbody[])Object.FindObjectsOfType(typeof(Rigidbody)))
				rb.Step(step);

			var cols = new List<Collider>();
			foreach (Collider c in (Collider[])Object.FindObjectsOfType(typeof(Collider)))
				if (c.enabled && !(c is WheelCollider))
					cols.Add(c);
			int n = cols.Count;
			var now = new Bounds[n];
			var swept = new Bounds[n];
			var rbs = new Rigidbody[n];
			var lastBounds = new Dictionary<Collider, Bounds>();
			for (int i = 0; i < n; i++)
			{
				now[i] = swept[i] = cols[i].bounds;
				rbs[i] = cols[i].attachedRigidbody;
				Bounds last;
				// a body sweeps only the way its velocity explains; a body set to a new place jumps there
				if (rbs[i] != null && s_LastBounds.TryGetValue(cols[i], out last) && (now[i].center - last.center).magnitude <= rbs[i].velocity.magnitude * step * 1.5f + 0.01f)
					swept[i].Encapsulate(last);
				lastBounds[cols[i]] = now[i];
			}
			s_LastBounds = lastBounds;

			var contacts = new HashSet<Pair>();
			var begun = new List<int[]>();
			var blocked = new List<int[]>();
			for (int i = 0; i < n; i++)
			{
				for (int j = i + 1; j < n; j++)
				{
					Rigidbody ra = rbs[i], rb = rbs[j];
					if ((ra == null && rb == null) || ReferenceEquals(ra, rb) || !swept[i].Intersects(swept[j]))
						continue;
					bool trigger = cols[i].isTrigger || cols[j].isTrigger;
					if (!trigger && !((ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic)))
						continue;
					Pair p = Order(cols[i], cols[j]);
					contacts.Add(p);
					if (!s_Contacts.Contains(p))
						begun.Add(new int[] { i, j });
					if (!trigger && (ra == null || rb == null))
						blocked.Add(ra == null ? new int[] { j, i } : new int[] { i, j });
				}
			}
			s_Contacts = contacts;

			foreach (int[] ij in begun)
			{
				Collider a = cols[ij[0]], b = cols[ij[1]];
				if (a == null || b == null || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)
					continue;
				if (a.isTrigger || b.isTrigger)
				{
					Send(a, "OnTriggerEnter", b);
					Send(b, "OnTriggerEnter", a);
				}
				else
				{
					Vector3 va = rbs[ij[0]] != null ? rbs[ij[0]].velocity : Vector3.zero;
					Vector3 vb = rbs[ij[1]] != null ? rbs[ij[1]].velocity : Vector3.zero;
					Vector3 point, normal;
					Contact(now[ij[0]], now[ij[1]], swept[ij[0]], swept[ij[1]], va - vb, out point, out normal);
					Send(a, "OnCollisionEnter", new Collision(b, new ContactPoint(point, normal)));
					Send(b, "OnCollisionEnter", new Collision(a, new ContactPoint(point, -normal)));
				}
			}
			foreach (int[] ij in blocked)
				if (cols[ij[0]] != null && cols[ij[1]] != null && !rbs[ij[0]].isKinematic)
					Stop(cols[ij[0]], rbs[ij[0]], cols[ij[1]]);
		}

		// a moving body that meets a collider without a rigidbody stops against it, pushed out along the axis of least overlap
		static void Stop(Collider body, Rigidbody rb, Collider wall)
		{
			Bounds a = body.bounds, b = wall.bounds;
			if (!a.Intersects(b))
				return;
			Vector3 pen = Vector3.Min(a.max, b.max) - Vector3.Max(a.min, b.min), push = Vector3.zero;
			int axis = 0;
			for (int i = 1; i < 3; i++) if (pen[i] < pen[axis]) axis = i;
			push[axis] = a.center[axis] >= b.center[axis] ? pen[axis] : -pen[axis];
			rb.transform.position = rb.transform.position + push;
			rb.velocity = Vector3.zero;
			rb.angularVelocity = Vector3.zero;
		}

		static Pair Order(Collider a, Collider b)
		{
			int ha = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(a), hb = System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(b);
			return ha <= hb ? new Pair { A = a, B = b } : new Pair { A = b, B = a };
		}

		// the message goes to the collider's object and to its rigidbody's object
		static void Send(Collider c, string message, object arg)
		{
			GameObject go = c.gameObject;
			go.SendMessage(message, arg);
			Rigidbody rb = c.attachedRigidbody;
			if (rb != null && !ReferenceEquals(rb.gameObject, go) && rb.gameObject != null)
				rb.gameObject.SendMessage(message, arg);
		}

		// point: middle of the overlap; normal (toward a): the axis of least penetration, or against a's motion
		// when a fast body was only caught by its sweep
		static void Contact(Bounds a, Bounds b, Bounds sa, Bounds sb, Vector3 relVel, out Vector3 point, out Vector3 normal)
		{
			bool overlap = a.Intersects(b);
			if (!overlap) { a = sa; b = sb; }
			Vector3 lo = Vector3.Max(a.min, b.min), hi = Vector3.Min(a.max, b.max);
			point = (lo + hi) * 0.5f;
			normal = Vector3.zero;
			int axis = 0;
			if (overlap || relVel.sqrMagnitude < 1E-08f)
			{
				Vector3 pen = hi - lo;
				for (int i = 1; i < 3; i++) if (pen[i] < pen[axis]) axis = i;
				normal[axis] = a.center[axis] >= b.center[axis] ? 1f : -1f;
			}
			else
			{
				for (int i = 1; i < 3; i++) if (Mathf.Abs(relVel[i]) > Mathf.Abs(relVel[axis])) axis = i;
				normal[axis] = relVel[axis] > 0f ? -1f : 1f;
			}
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			RaycastHit[] all = RaycastAll(ray, distance);
			hitInfo = all.Length > 0 ? all[0] : new RaycastHit();
			return all.Length > 0;
		}

		// every enabled collider the ray enters within distance, nearest first
		public static RaycastHit[] RaycastAll(Ray ray, float distance)
		{
			var hits = new List<RaycastHit>();
			foreach (Collider c in (Collider[])Object.FindObjectsOfType(typeof(Collider)))
			{
				RaycastHit h;
				if (c.enabled && !(c is WheelCollider) && c.Raycast(ray, out h, distance))
					hits.Add(h);
			}
			hits.Sort((x, y) => x.distance.CompareTo(y.distance));
			return hits.ToArray();
		}
	}
}
