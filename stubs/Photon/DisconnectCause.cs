// Stand-in for Photon Unity Networking (DisconnectCause): why a connection failed or ended.
public enum DisconnectCause
{
	ExceptionOnConnect, DisconnectByServer, DisconnectByClientTimeout
}
