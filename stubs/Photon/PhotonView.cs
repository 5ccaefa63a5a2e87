// Stand-in for Photon Unity Networking (PhotonView): RPCs reach the [PunRPC] methods on the GameObject of the view with the
// same viewID on every peer of the room, through the relay (PhotonNetwork); All runs on this peer too.
using UnityEngine;

public class PhotonView : Photon.MonoBehaviour
{
	public int viewID;

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		PhotonNetwork.RPC(this, methodName, target, parameters);
	}
}
