// Stand-in for UnityEngine.NetworkPlayer (Unity's old networking): a peer, by its player number (the server is 0) and address.
namespace UnityEngine
{
	public struct NetworkPlayer
	{
		public NetworkPlayer(int index, string ipAddress) { this.index = index; this.ipAddress = ipAddress; }
		internal int index;
		public string ipAddress { get; private set; }
		public override string ToString() { return index.ToString(); }
	}
}
