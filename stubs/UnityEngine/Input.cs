// Stand-in for UnityEngine.Input (Unity engine): touches and keys as the example sets them in Host.Touches and Host.KeysDown;
// the mouse is the first touch, as on a phone.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Input
	{
		static HashSet<KeyCode> s_Prev = new HashSet<KeyCode>(), s_Cur = new HashSet<KeyCode>();

		internal static void NewFrame()
		{
			s_Prev = s_Cur;
			s_Cur = new HashSet<KeyCode>(Host.KeysDown);
		}

		public static bool GetKey(KeyCode key) { return Host.KeysDown.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return s_Cur.Contains(key) && !s_Prev.Contains(key); }
		public static bool GetMouseButton(int button) { return button == 0 && Host.Touches.Count > 0; }
		public static Vector3 mousePosition { get { return Host.Touches.Count > 0 ? (Vector3)Host.Touches[0].position : Vector3.zero; } }
		public static Vector3 acceleration { get { return new Vector3(0f, 0f, -1f); } }
		public static Touch[] touches { get { return Host.Touches.ToArray(); } }
	}
}
