// Stand-in for UnityEngine.NetworkPeerType (Unity's old networking).
namespace UnityEngine
{
	public enum NetworkPeerType
	{
		Disconnected, Server, Client, Connecting
	}
}
