// Stand-in for UnityEngine.GUIStyleState (Unity engine): background image and text colour, held.
namespace UnityEngine
{
	public class GUIStyleState
	{
		public GUIStyleState() { textColor = Color.black; }
		public Texture2D background { get; set; }
		public Color textColor { get; set; }
	}
}
