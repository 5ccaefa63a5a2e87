// Stand-in for UnityEngine.GUIContent (Unity engine): a text.
namespace UnityEngine
{
	public class GUIContent
	{
		public GUIContent() { text = ""; }
		public string text { get; set; }
	}
}
