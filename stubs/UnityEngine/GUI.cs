// Stand-in for UnityEngine.GUI (Unity engine, immediate-mode GUI): a label is drawn as its text, kept in Host.GuiLabels
// until the next frame's OnGUI.
namespace UnityEngine
{
	public class GUI
	{
		public static void Label(Rect position, string text, GUIStyle style) { Host.GuiLabels.Add(text); }
	}
}
