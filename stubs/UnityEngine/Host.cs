// The host side of the Unity engine stand-in: the example builds the scenes (BuildScene, LoadPrefab) and drives the player loop
// (LoadLevel, Frame, Run, Pause); Input reads Touches and KeysDown; Application.OpenURL records into OpenedURLs; GUI.Label
// records the texts drawn in the last frame's OnGUI into GuiLabels.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
	/// <summary>
	/// Has no counterpart in Unity: the example calls Frame or Run itself, and each frame advances
	/// Time by the stored Time.s_FrameTime rather than by measured real time.
	/// </summary>
	public static class Host
	{
		public static Action<int> BuildScene;
		public static string[] SceneNames;
		public static Func<string, Object> LoadPrefab;
		public static float PauseSeconds = 0f;
		public static List<Touch> Touches = new List<Touch>();
		public static HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static List<string> OpenedURLs = new List<string>();
		public static List<string> GuiLabels = new List<string>();
		// Run at the start of each frame: network stand-ins deliver what arrived since the last frame.
		public static event Action BeforeFrame;

		internal static List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		internal static int s_PendingLevel = -1;
		internal static List<AsyncOperation> s_AsyncLoads = new List<AsyncOperation>();
		internal static bool s_PendingPause;
		static float s_FixedAccum;

		public static void LoadLevel(int index)
		{
			foreach (GameObject go in GameObject.s_Scene.ToArray())
				if (go.transform.m_Parent == null && !go.m_DontDestroy)
					DestroyNow(go);
			s_Destroys.RemoveAll(d => d.Key.m_Destroyed);
			Application.loadedLevel = index;
			GameObject.s_Defer++;
			try
			{
				BuildScene?.Invoke(index);
			}
			finally
			{
				GameObject.s_Defer--;
			}
			foreach (GameObject go in GameObject.s_Scene.ToArray())
				if (go.transform.m_Parent == null)
					go.Activate();
			Broadcast("OnLevelWasLoaded", index);
		}

		public static void Frame()
		{
			if (s_PendingPause)
			{
				s_PendingPause = false;
				Pause(PauseSeconds);
			}
			BeforeFrame?.Invoke();
			Time.frameCount++;
			float dt = Time.s_FrameTime * Time.timeScale;
			Time.time += dt;
			Input.NewFrame();
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.m_On && !mb.m_Started && !mb.m_Destroyed)
				{
					mb.m_Started = true;
					mb.Call("Start");
				}
			s_FixedAccum += dt;
			float step = Time.fixedDeltaTime;
			while (step > 0f && s_FixedAccum >= step)
			{
				s_FixedAccum -= step;
				Time.deltaTime = step;
				Broadcast("FixedUpdate", null);
				Physics.Simulate(step);
			}
			Time.deltaTime = dt;
			Broadcast("Update", null);
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.m_On && !mb.m_Destroyed)
					mb.Tick();
			Broadcast("LateUpdate", null);
			GuiLabels.Clear();
			Broadcast("OnGUI", null);
			EndOfFrame();
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames; i++)
				Frame();
		}

		public static void Pause(float seconds)
		{
			Broadcast("OnApplicationPause", true);
			if (seconds > 0f)
				Thread.Sleep((int)(seconds * 1000f));
			Broadcast("OnApplicationPause", false);
		}

		static void EndOfFrame()
		{
			foreach (var d in s_Destroys.ToArray())
				if (d.Value <= Time.time)
				{
					s_Destroys.Remove(d);
					DestroyNow(d.Key);
				}
			foreach (AsyncOperation op in s_AsyncLoads.ToArray())
			{
				// Load progress here rises a fixed 0.3 per frame (0.3, 0.6, then capped at 0.9),
				// and the level loads on the fourth frame; real loading work does not drive it.
				if (op.progress < 0.9f)
				{
					op.progress = Math.Min(0.9f, op.progress + 0.3f);
					continue;
				}
				s_AsyncLoads.Remove(op);
				LoadLevel(op.m_Level);
				op.progress = 1f;
				op.isDone = true;
			}
			if (s_PendingLevel >= 0)
			{
				int level = s_PendingLevel;
				s_PendingLevel = -1;
				LoadLevel(level);
			}
		}

		// Every live MonoBehaviour, in scene order.
		internal static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.s_Scene)
				if (!go.m_Destroyed)
					foreach (Component c in go.m_Components)
						if (c is MonoBehaviour mb)
							list.Add(mb);
			return list;
		}

		// Sends a message to every enabled MonoBehaviour of an active GameObject.
		internal static void Broadcast(string message, object value)
		{
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.m_On && !mb.m_Destroyed && mb.Has(message))
					mb.Call(message, value);
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_Destroyed)
				return;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.m_Children.ToArray())
					DestroyNow(child.gameObject);
				foreach (Component c in go.m_Components.ToArray())
					DestroyComponent(c);
				go.m_Destroyed = true;
				Transform t = go.transform;
				if (t.m_Parent != null)
					t.m_Parent.m_Children.Remove(t);
				GameObject.s_Scene.Remove(go);
			}
			else if (obj is Component comp)
			{
				// Destroying a Transform silently does nothing here, while Unity also refuses but
				// logs an error.
				if (comp is Transform)
					return;
				DestroyComponent(comp);
				comp.m_GameObject.m_Components.Remove(comp);
			}
			else
				obj.m_Destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				if (mb.m_On)
				{
					mb.m_On = false;
					mb.Call("OnDisable");
				}
				if (mb.m_Awoken)
					mb.Call("OnDestroy");
				mb.StopAllCoroutines();
			}
			c.m_Destroyed = true;
		}
	}
}
