// Stand-in for UnityEngine.GameObject (Unity engine): components, tag, active state, the Find functions over the live scene,
// SendMessage. Objects made while Resources.Load asks Host.LoadPrefab are assets (not in the scene, no messages).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : UnityEngine.Object
	{
		internal static List<GameObject> s_Scene = new List<GameObject>();
		internal static bool s_MakingAssets;
		internal static int s_Defer;
		static Dictionary<string, Type> s_TypesByName = new Dictionary<string, Type>();

		internal List<Component> m_Components = new List<Component>();
		internal bool m_ActiveSelf = true, m_DontDestroy, m_IsAsset;
		/// <summary>
		/// Any string is accepted here, while Unity throws when the tag is not in the project's tag
		/// list.
		/// </summary>
		public string tag { get; set; } = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] components) : this(name, !s_MakingAssets)
		{
			foreach (Type t in components)
				AddComponent(t);
		}
		internal GameObject(string name, bool live)
		{
			this.name = name;
			m_IsAsset = !live;
			var t = new Transform();
			t.m_GameObject = this;
			m_Components.Add(t);
			if (live && !s_MakingAssets)
				s_Scene.Add(this);
			else
				m_IsAsset = true;
		}

		public Transform transform { get { return (Transform)m_Components[0]; } }
		public bool activeInHierarchy { get { return m_ActiveSelf && (transform.m_Parent == null || transform.m_Parent.gameObject.activeInHierarchy); } }
		internal bool live { get { return !m_IsAsset && !m_Destroyed; } }

		// Awake/OnEnable/OnDisable for what changed in this hierarchy; idempotent.
		internal void Activate()
		{
			if (m_IsAsset || s_Defer > 0)
				return;
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour mb)
					mb.Refresh();
			foreach (Transform child in transform.m_Children.ToArray())
				child.gameObject.Activate();
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (rc.m_Type != null && GetComponent(rc.m_Type) == null)
					AddComponent(rc.m_Type);
			var c = (Component)Activator.CreateInstance(componentType, true);
			c.m_GameObject = this;
			m_Components.Add(c);
			if (c is MonoBehaviour mb && !m_IsAsset && s_Defer == 0)
				mb.Refresh();
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			Type t = FindType(className);
			if (t == null)
			{
				Debug.LogError("AddComponent: no script class named " + className);
				return null;
			}
			return AddComponent(t);
		}

		internal static Type FindType(string name)
		{
			lock (s_TypesByName)
			{
				if (s_TypesByName.TryGetValue(name, out Type found))
					return found;
				foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				{
					Type[] types;
					try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types; }
					foreach (Type t in types)
						if (found == null && t != null && (t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t))
							found = t;
				}
				s_TypesByName[name] = found;
				return found;
			}
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in m_Components)
				if (c.GetType().Name == type || c.GetType().FullName == type)
					return c;
			return null;
		}
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return m_Components.FindAll(c => c is T).ConvertAll(c => (T)(object)c).ToArray(); }
		public T[] GetComponentsInChildren<T>() { return transform.GetComponentsInChildren<T>(false); }

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject go in s_Scene)
					if (go.transform.m_Parent == null && go.name == parts[0] && go.live && go.activeInHierarchy)
					{
						Transform t = go.transform.Find(parts[1]);
						if (t != null && t.gameObject.activeInHierarchy)
							return t.gameObject;
					}
				return null;
			}
			foreach (GameObject go in s_Scene)
				if (go.name == name && go.live && go.activeInHierarchy)
					return go;
			return null;
		}
		/// <summary>
		/// An undefined tag gives null here because nothing checks tags, while Unity throws for
		/// such a tag.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			foreach (GameObject go in s_Scene)
				if (go.tag == tag && go.live && go.activeInHierarchy)
					return go;
			return null;
		}
		/// <summary>
		/// An undefined tag gives an empty array here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return s_Scene.FindAll(go => go.tag == tag && go.live && go.activeInHierarchy).ToArray();
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in m_Components.ToArray())
				if (c is MonoBehaviour mb && !mb.m_Destroyed)
					mb.Call(methodName, value);
		}
	}
}
