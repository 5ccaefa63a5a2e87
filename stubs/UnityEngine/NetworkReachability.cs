// Stand-in for UnityEngine.NetworkReachability (Unity engine): values as Unity's.
namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable = 0, ReachableViaLocalAreaNetwork = 2
	}
}
