// Stand-in for UnityEngine.ScaleMode (Unity engine): values as Unity's.
namespace UnityEngine
{
	public enum ScaleMode
	{
		ScaleToFit = 2
	}
}
