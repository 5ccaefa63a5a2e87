// Stand-in for UnityEngine.AudioRolloffMode (Unity engine): values as Unity's.
namespace UnityEngine
{
	public enum AudioRolloffMode
	{
		Logarithmic = 0
	}
}
