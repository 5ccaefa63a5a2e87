// Stand-in for Photon Unity Networking (PhotonMessageInfo): the info an RPC receives; the game reads none of it.
public struct PhotonMessageInfo
{
}
