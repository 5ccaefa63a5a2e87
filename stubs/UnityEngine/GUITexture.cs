// Stand-in for UnityEngine.GUITexture (Unity engine): a screen image's texture and pixel inset, held; nothing is drawn.
namespace UnityEngine
{
	public sealed class GUITexture : UnityEngine.GUIElement
	{
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }
	}
}
