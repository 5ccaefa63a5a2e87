// Stand-in for UnityEngine.GUIStyle (Unity engine): style values, held.
namespace UnityEngine
{
	public class GUIStyle
	{
		public GUIStyle() { normal = new GUIStyleState(); onNormal = new GUIStyleState(); onHover = new GUIStyleState(); }
		public TextAnchor alignment { get; set; }
		public int fontSize { get; set; }
		/// <summary>
		/// Unity's GUIStyle also has hover, active, focused, onActive and onFocused states, which
		/// this stub leaves out.
		/// </summary>
		public GUIStyleState normal { get; set; }
		public GUIStyleState onNormal { get; set; }
		public GUIStyleState onHover { get; set; }
	}
}
