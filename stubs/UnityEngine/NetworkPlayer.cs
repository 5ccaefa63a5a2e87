// Stand-in for UnityEngine.NetworkPlayer (Unity's old networking): a peer, by its address.
namespace UnityEngine
{
	public struct NetworkPlayer
	{
		public NetworkPlayer(string ipAddress) { this.ipAddress = ipAddress; }
		public string ipAddress { get; private set; }
		public override string ToString() { return ipAddress; }
	}
}
