// Stand-in for Photon Unity Networking (PhotonTargets): who receives an RPC.
public enum PhotonTargets
{
	All, Others
}
