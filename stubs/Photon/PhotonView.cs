// Stand-in for Photon Unity Networking (PhotonView): RPCs to All run at once on this GameObject's scripts; Others go through
// the relay server, which is not built yet, so they reach nobody.
using UnityEngine;

public class PhotonView : Photon.MonoBehaviour
{
	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (target == PhotonTargets.All)
			Network.InvokeRPC(gameObject, methodName, parameters);
	}
}
