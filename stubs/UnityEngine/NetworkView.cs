// Stand-in for UnityEngine.NetworkView (Unity's old networking): RPCs run on this GameObject's scripts when this peer is a target;
// there is no transport yet, so other peers get nothing.
namespace UnityEngine
{
	public class NetworkView : UnityEngine.Behaviour
	{
		public void RPC(string name, RPCMode mode, params object[] args)
		{
			if (mode == RPCMode.All || (mode == RPCMode.Server && Network.peerType == NetworkPeerType.Server))
				Network.InvokeRPC(gameObject, name, args);
		}
	}
}
