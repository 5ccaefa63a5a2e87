// Stand-in for UnityEngine.GUITexture (Unity engine): a screen image's pixel inset, held; nothing is drawn.
namespace UnityEngine
{
	public sealed class GUITexture : UnityEngine.GUIElement
	{
		public Rect pixelInset { get; set; }
	}
}
