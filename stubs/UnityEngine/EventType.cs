// Stand-in for UnityEngine.EventType (Unity engine): values as Unity's.
namespace UnityEngine
{
	public enum EventType
	{
		Repaint = 7
	}
}
