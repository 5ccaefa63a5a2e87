// Stand-in for UnityEngine.MonoBehaviour (Unity engine): the Unity messages called by name through reflection (private and inherited
// methods too, an IEnumerator result runs as a coroutine), coroutines (null, WaitForSeconds, WWW or anything with isDone, AsyncOperation,
// Coroutine, IEnumerator).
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

		internal static MethodInfo[] Methods(Type type, string name)
		{
			lock (s_Methods)
			{
				if (s_Methods.TryGetValue((type, name), out MethodInfo[] found))
					return found;
				var list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == name && !m.IsAbstract && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1 && !list.Exists(o => o.GetBaseDefinition() == m.GetBaseDefinition()))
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
				object r = m.Invoke(this, args);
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
		public void StopAllCoroutines()
		{
			foreach (Coroutine c in m_Coroutines)
				c.m_Done = true;
			m_Coroutines.Clear();
		}

		// Once a frame after Update: resumes the coroutines whose wait is over.
		internal void Tick()
		{
			foreach (Coroutine c in m_Coroutines.ToArray())
				if (!c.m_Done && c.Ready())
					c.Step(this);
			m_Coroutines.RemoveAll(c => c.m_Done);
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
