// Stand-in for UnityEngine.ScaleMode (Unity engine): values as Unity's.
namespace UnityEngine
{
	public enum ScaleMode
	{
		StretchToFill = 0, ScaleAndCrop = 1, ScaleToFit = 2
	}
}
