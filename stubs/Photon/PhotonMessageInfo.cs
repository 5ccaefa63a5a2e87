// Stand-in for Photon Unity Networking (PhotonMessageInfo): who sent a message, and when.
public struct PhotonMessageInfo
{
	public PhotonPlayer sender;
	public double timestamp;
}
