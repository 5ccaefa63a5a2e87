// Stand-in for UnityEngine.GUIContent (Unity engine): a text and image pair.
namespace UnityEngine
{
	public class GUIContent
	{
		public GUIContent() { text = ""; }
		public GUIContent(string text) { this.text = text; }
		public string text { get; set; }
		public Texture image { get; set; }
	}
}
