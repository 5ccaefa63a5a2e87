// Stand-in for UnityEngine.WrapMode (Unity engine): animation wrap modes, values as Unity's.
namespace UnityEngine
{
	public enum WrapMode
	{
		Clamp = 1, Loop = 2
	}
}
