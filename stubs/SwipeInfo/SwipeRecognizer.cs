// Stand-in for the swipe-gesture plug-in's recognizer: watches Input.touches and, when a drag of at least minLength
// pixels is released, sends OnSwipe(SwipeInfo) to its GameObject.
using System;
using UnityEngine;

public class SwipeRecognizer : UnityEngine.MonoBehaviour
{
	public float minLength = 50f;

	bool m_down;
	Vector2 m_start;
	Vector2 m_last;

	void Update()
	{
		Touch[] touches = Input.touches;
		if (touches != null && touches.Length > 0)
		{
			Vector2 p = touches[0].position;
			if (!m_down) m_start = p;
			m_last = p;
			m_down = true;
			return;
		}
		if (!m_down) return;
		m_down = false;
		float dx = m_last.x - m_start.x, dy = m_last.y - m_start.y;
		float length = (float)Math.Sqrt(dx * dx + dy * dy);
		if (length < minLength) return;
		float angle = (float)(Math.Atan2(dy, dx) * 180.0 / Math.PI);
		if (angle < 0f) angle += 360f;
		SwipeInfo info = new SwipeInfo();
		info.angle = angle;
		gameObject.SendMessage("OnSwipe", info);
	}
}
