// Stand-in for UnityEngine.TextureFormat (Unity engine): pixel formats, values as Unity's.
namespace UnityEngine
{
	public enum TextureFormat
	{
		ARGB32 = 5
	}
}
