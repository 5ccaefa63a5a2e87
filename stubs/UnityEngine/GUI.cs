// Stand-in for UnityEngine.GUI (Unity engine, immediate-mode GUI): draws nothing.
namespace UnityEngine
{
	public class GUI
	{
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, string text, GUIStyle style) { }
	}
}
