// Stand-in for Photon Unity Networking (PhotonStream): the serialize-view stream; nothing in the game writes to it.
public class PhotonStream
{
}
