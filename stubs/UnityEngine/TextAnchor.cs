// Stand-in for UnityEngine.TextAnchor (Unity engine): values as Unity's.
namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperCenter = 1, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5
	}
}
