// Stand-in for iGUI.iGUIElement (iGUI UI plug-in): a widget as state on its GameObject; nothing is drawn.
// rect is in pixels relative to the parent element. Fire calls the handler
// the iGUI designer wires by name: <variableName>_Click etc. on the scene's MonoBehaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace iGUI
{
	public class iGUIElement : UnityEngine.MonoBehaviour
	{
		Dictionary<string, iGUITextureAnimation> m_animations = new Dictionary<string, iGUITextureAnimation>();
		string m_variableName;

		public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
		public GUIContent label { get; set; } = new GUIContent();
		public Color labelColor { get; set; } = new Color(1f, 1f, 1f, 1f);
		public int layer { get; set; }
		public float opacity { get; set; } = 1f;
		public bool passive { get; set; }
		public Rect rect { get; set; }
		public GUIStyle style { get; set; } = new GUIStyle();
		public string variableName
		{
			get { return m_variableName ?? gameObject.name; }
			set { m_variableName = value; }
		}

		public void setEnabled(bool enabled) { this.enabled = enabled; }
		public void setOpacity(float opacity) { this.opacity = opacity; }
		/// <summary>
		/// These calls do nothing in this stub, whereas iGUI changes the element's scale, rotation
		/// or font size.
		/// </summary>
		public void setScale(float scale) { }
		public void setRotation(float angle) { }
		public void setColor(Color c) { color = c; }
		public void setDynamicFontSize(float size) { }
		public void setPosition(Vector2 position) { Rect r = rect; r.x = position.x; r.y = position.y; rect = r; }
		public void setWidth(float w) { Rect r = rect; r.width = w; rect = r; }
		public void setHeight(float h) { Rect r = rect; r.height = h; rect = r; }
		/// <summary>
		/// Opacity jumps to the target at once and time is ignored, whereas iGUI fades over that
		/// time.
		/// </summary>
		public void fadeTo(float opacity, float time) { this.opacity = opacity; }
		public void scaleTo(float scale, float time) { }
		/// <summary>
		/// The rect jumps straight to `to`, and from, delay and time are ignored, whereas iGUI
		/// animates the move.
		/// </summary>
		public void moveTo(Rect from, Rect to, float delay, float time) { rect = to; }

		public iGUIElement container
		{
			get
			{
				Transform p = transform.parent;
				return (object)p == null ? null : p.GetComponent<iGUIElement>();
			}
		}

		public Rect getAbsoluteRect()
		{
			Rect r = rect;
			for (iGUIElement c = container; (object)c != null; c = c.container)
			{
				r.x += c.rect.x;
				r.y += c.rect.y;
			}
			return r;
		}

		public iGUITextureAnimation getTextureAnimation(string name)
		{
			iGUITextureAnimation a;
			if (!m_animations.TryGetValue(name, out a))
			{
				a = new iGUITextureAnimation();
				m_animations[name] = a;
			}
			return a;
		}

		// On screen: enabled and not passive, and so is every container above it.
		public bool interactive
		{
			get
			{
				for (iGUIElement e = this; (object)e != null; e = e.container)
				{
					if (!e.enabled || e.passive) return false;
				}
				return true;
			}
		}

		// Calls <variableName><suffix>(this) on the scene's MonoBehaviours; where several have it, only those whose
		// field <variableName> links this element (the designer's link). Returns how many handlers ran.
		public int Fire(string suffix)
		{
			string name = variableName + suffix;
			BindingFlags all = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
			List<KeyValuePair<UnityEngine.MonoBehaviour, MethodInfo>> found = new List<KeyValuePair<UnityEngine.MonoBehaviour, MethodInfo>>();
			foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.MonoBehaviour)))
			{
				UnityEngine.MonoBehaviour mb = o as UnityEngine.MonoBehaviour;
				if ((object)mb == null) continue;
				for (Type t = mb.GetType(); t != null && t != typeof(UnityEngine.MonoBehaviour); t = t.BaseType)
				{
					MethodInfo m = Array.Find(t.GetMethods(all | BindingFlags.DeclaredOnly), x => x.Name == name
						&& x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(this));
					if (m != null) { found.Add(new KeyValuePair<UnityEngine.MonoBehaviour, MethodInfo>(mb, m)); break; }
				}
			}
			if (found.Count > 1)
			{
				List<KeyValuePair<UnityEngine.MonoBehaviour, MethodInfo>> linked = found.FindAll(p =>
				{
					FieldInfo f = p.Key.GetType().GetField(variableName, all);
					return f != null && ReferenceEquals(f.GetValue(f.IsStatic ? null : p.Key), this);
				});
				if (linked.Count > 0) found = linked;
			}
			foreach (KeyValuePair<UnityEngine.MonoBehaviour, MethodInfo> p in found)
			{
				p.Value.Invoke(p.Value.IsStatic ? null : p.Key, BindingFlags.DoNotWrapExceptions, null, new object[] { this }, null);
			}
			return found.Count;
		}
	}
}
