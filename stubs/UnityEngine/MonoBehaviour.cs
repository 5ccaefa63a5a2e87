// Stand-in for UnityEngine.MonoBehaviour (Unity engine): the Unity messages called by name through reflection (private and inherited
// methods too, an IEnumerator result runs as a coroutine), coroutines (null, WaitForSeconds, WWW or anything with isDone, AsyncOperation,
// Coroutine, IEnumerator) and Invoke.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : UnityEngine.Behaviour
	{
		static Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();

		[NonSerialized] internal bool m_Awoken, m_On, m_Started;
		[NonSerialized] internal List<Coroutine> m_Coroutines = new List<Coroutine>();
		[NonSerialized] internal List<Invocation> m_Invokes = new List<Invocation>();

		internal class Invocation
		{
			public string method;
			public float time, repeat;
		}

		internal static MethodInfo[] Methods(Type type, string name)
		{
			lock (s_Methods)
			{
				if (s_Methods.TryGetValue((type, name), out MethodInfo[] found))
					return found;
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && !m.IsAbstract && m.GetParameters().Length <= 1 && !list.Exists(o => o.GetBaseDefinition() == m.GetBaseDefinition()))
							list.Add(m);
				return s_Methods[(type, name)] = list.ToArray();
			}
		}

		internal bool Has(string name) { return Methods(GetType(), name).Length > 0; }

		// Calls the message; with a value, prefers an overload taking one parameter, else one taking none.
		internal object Call(string name, object value = null)
		{
			MethodInfo[] ms = Methods(GetType(), name);
			if (ms.Length == 0)
				return null;
			MethodInfo m = Array.Find(ms, x => x.GetParameters().Length == (value != null ? 1 : 0)) ?? ms[0];
			object[] args = m.GetParameters().Length == 1 ? new[] { value } : null;
			try
			{
				object r = m.Invoke(m.IsStatic ? null : this, args);
				if (r is IEnumerator e)
					StartCoroutine(e);
				return r;
			}
			catch (TargetInvocationException ex)
			{
				Debug.LogError(string.Join("\n", Array.FindAll(ex.InnerException.ToString().Split('\n'), l => !l.Contains(" System.Reflection.") && !l.Contains("InvokeStub_"))));
			}
			catch (ArgumentException ex)
			{
				Debug.LogError(name + ": " + ex.Message);
			}
			return null;
		}

		// Brings Awake/OnEnable/OnDisable up to date with the enabled and active state.
		internal void Refresh()
		{
			if (m_GameObject == null || m_GameObject.m_IsAsset || GameObject.s_Defer > 0)
				return;
			bool active = !m_Destroyed && !m_GameObject.m_Destroyed && m_GameObject.activeInHierarchy;
			if (active && !m_Awoken)
			{
				m_Awoken = true;
				Call("Awake");
				if (m_Destroyed || !m_GameObject.activeInHierarchy)
					return;
			}
			if (!active)
				m_Coroutines.Clear();
			bool on = active && m_Awoken && enabled;
			if (on == m_On)
				return;
			m_On = on;
			Call(on ? "OnEnable" : "OnDisable");
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { m_Routine = routine };
			if (m_GameObject == null || !m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object is inactive!");
				co.m_Done = true;
				return co;
			}
			m_Coroutines.Add(co);
			co.Step(this);
			return co;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			return Call(methodName, value) is IEnumerator e ? m_Coroutines.Find(c => c.m_Routine == e) : null;
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) { routine.m_Done = true; m_Coroutines.Remove(routine); } }
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in m_Coroutines)
				c.m_Done = true;
			m_Coroutines.Clear();
		}

		public void Invoke(string methodName, float time) { m_Invokes.Add(new Invocation { method = methodName, time = Time.time + time, repeat = -1f }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { m_Invokes.Add(new Invocation { method = methodName, time = Time.time + time, repeat = repeatRate }); }
		public void CancelInvoke() { m_Invokes.Clear(); }
		public void CancelInvoke(string methodName) { m_Invokes.RemoveAll(i => i.method == methodName); }
		public bool IsInvoking(string methodName) { return m_Invokes.Exists(i => i.method == methodName); }

		// Once a frame after Update: resumes the coroutines whose wait is over and calls the Invokes that are due.
		internal void Tick()
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
				if (!c.m_Done && c.Ready())
					c.Step(this);
			m_Coroutines.RemoveAll(c => c.m_Done);
			foreach (Invocation i in m_Invokes.ToArray())
			{
				if (i.time > Time.time || !m_Invokes.Contains(i))
					continue;
				if (i.repeat > 0f)
					i.time += i.repeat;
				else
					m_Invokes.Remove(i);
				Call(i.method);
			}
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
