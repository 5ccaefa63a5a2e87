// Stand-ins for small Unity engine types: YieldInstruction, Coroutine (the state of a running coroutine), GUIElement, Light, ScriptableObject.
using System;
using System.Collections;
using System.Reflection;
namespace UnityEngine
{
	public class YieldInstruction { }
	public class Coroutine : YieldInstruction
	{
		internal IEnumerator m_Routine;
		internal bool m_Done;
		object m_Wait;
		float m_Until;
		int m_Frame;

		internal bool Ready()
		{
			if (Time.frameCount <= m_Frame)
				return false;
			switch (m_Wait)
			{
				case null: return true;
				case WaitForSeconds _: return Time.time >= m_Until;
				case Coroutine c: return c.m_Done;
				case AsyncOperation a: return a.isDone;
			}
			PropertyInfo p = m_Wait.GetType().GetProperty("isDone");
			return p == null || (bool)p.GetValue(m_Wait);
		}

		internal void Step(MonoBehaviour owner)
		{
			m_Frame = Time.frameCount;
			bool more;
			try
			{
				more = m_Routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogError(e.ToString());
				more = false;
			}
			if (!more)
			{
				m_Done = true;
				return;
			}
			m_Wait = m_Routine.Current;
			if (m_Wait is WaitForSeconds w)
				m_Until = Time.time + w.m_Seconds;
			else if (m_Wait is IEnumerator e)
				m_Wait = owner.StartCoroutine(e);
		}
	}
	public class GUIElement : Behaviour { }
	/// <summary>
	/// Has no members, unlike Unity's Light, which holds colour, intensity, range and more.
	/// </summary>
	public class Light : Behaviour { }
	public class ScriptableObject : Object { }
}
