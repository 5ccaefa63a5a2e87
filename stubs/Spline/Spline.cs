// Stand-in for Spline (a spline asset, SplineUtilities): a Catmull-Rom curve through the child transforms (in order),
// measured by arc length: param 0 is the first node, 1 the last (or the first again when autoClose).
using System;
using System.Collections.Generic;
using UnityEngine;

public class Spline : UnityEngine.MonoBehaviour
{
	const int Steps = 16;
	public bool autoClose;

	Vector3[] m_nodes = new Vector3[0];
	bool m_closed;
	List<Vector3> m_points = new List<Vector3>();
	List<float> m_lengths = new List<float>();

	public Transform[] SplineNodes
	{
		get { return Array.FindAll(GetComponentsInChildren<Transform>(), t => (object)t.parent == (object)transform); }
	}

	public Vector3 GetPositionOnSpline(float param)
	{
		int i;
		float f;
		Locate(param, out i, out f);
		if (i + 1 >= m_points.Count) return m_points[i];
		return Mix(m_points[i], m_points[i + 1], f);
	}

	public Quaternion GetOrientationOnSpline(float param)
	{
		int i;
		float f;
		Locate(param, out i, out f);
		if (m_points.Count < 2) return Quaternion.identity;
		if (i + 1 >= m_points.Count) i = m_points.Count - 2;
		Vector3 d = Sub(m_points[i + 1], m_points[i]);
		return Dot(d, d) > 0f ? Quaternion.LookRotation(d) : Quaternion.identity;
	}

	// The param of the nearest point of the curve (projected onto its fine polyline; iterations are not needed).
	public float GetClosestPointParam(Vector3 point, int iterations)
	{
		Build();
		float total = m_lengths[m_lengths.Count - 1];
		if (m_points.Count < 2 || total <= 0f) return 0f;
		float best = float.MaxValue, bestLength = 0f;
		for (int i = 0; i + 1 < m_points.Count; i++)
		{
			Vector3 a = m_points[i], d = Sub(m_points[i + 1], a);
			float dd = Dot(d, d);
			float u = dd > 0f ? Math.Clamp(Dot(Sub(point, a), d) / dd, 0f, 1f) : 0f;
			Vector3 e = Sub(point, Mix(a, m_points[i + 1], u));
			float dist = Dot(e, e);
			if (dist < best)
			{
				best = dist;
				bestLength = m_lengths[i] + u * (m_lengths[i + 1] - m_lengths[i]);
			}
		}
		return bestLength / total;
	}

	void Locate(float param, out int index, out float fraction)
	{
		Build();
		float target = Math.Clamp(param, 0f, 1f) * m_lengths[m_lengths.Count - 1];
		int lo = 0, hi = m_lengths.Count - 1;
		while (hi - lo > 1)
		{
			int mid = (lo + hi) / 2;
			if (m_lengths[mid] <= target) lo = mid; else hi = mid;
		}
		index = lo;
		float span = hi > lo ? m_lengths[hi] - m_lengths[lo] : 0f;
		fraction = span > 0f ? (target - m_lengths[lo]) / span : 0f;
	}

	// Samples the curve again when the nodes have moved.
	void Build()
	{
		Transform[] nodes = SplineNodes;
		bool same = nodes.Length == m_nodes.Length && m_closed == autoClose && m_points.Count > 0;
		for (int i = 0; same && i < nodes.Length; i++) same = Equal(nodes[i].position, m_nodes[i]);
		if (same) return;
		m_nodes = Array.ConvertAll(nodes, t => t.position);
		m_closed = autoClose;
		m_points.Clear();
		m_lengths.Clear();
		int n = m_nodes.Length;
		if (n == 0)
		{
			m_points.Add(transform.position);
		}
		else
		{
			int segments = m_closed && n > 2 ? n : n - 1;
			for (int s = 0; s < segments; s++)
			{
				Vector3 p0 = Node(s - 1), p1 = Node(s), p2 = Node(s + 1), p3 = Node(s + 2);
				for (int k = 0; k < Steps; k++) m_points.Add(CatmullRom(p0, p1, p2, p3, k / (float)Steps));
			}
			m_points.Add(Node(segments));
		}
		m_lengths.Add(0f);
		for (int i = 1; i < m_points.Count; i++)
		{
			Vector3 d = Sub(m_points[i], m_points[i - 1]);
			m_lengths.Add(m_lengths[i - 1] + (float)Math.Sqrt(Dot(d, d)));
		}
	}

	Vector3 Node(int i)
	{
		int n = m_nodes.Length;
		if (m_closed && n > 2) return m_nodes[((i % n) + n) % n];
		return m_nodes[Math.Clamp(i, 0, n - 1)];
	}

	static Vector3 CatmullRom(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
	{
		float t2 = t * t, t3 = t2 * t;
		float a = -0.5f * t3 + t2 - 0.5f * t, b = 1.5f * t3 - 2.5f * t2 + 1f, c = -1.5f * t3 + 2f * t2 + 0.5f * t, d = 0.5f * t3 - 0.5f * t2;
		return new Vector3(a * p0.x + b * p1.x + c * p2.x + d * p3.x, a * p0.y + b * p1.y + c * p2.y + d * p3.y, a * p0.z + b * p1.z + c * p2.z + d * p3.z);
	}

	static Vector3 Mix(Vector3 a, Vector3 b, float f) { return new Vector3(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f); }
	static Vector3 Sub(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	static bool Equal(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
}
