// Stand-in for Photon Unity Networking (RoomInfo): a room as listed by the server.
public class RoomInfo
{
	public RoomInfo(string name, int playerCount, byte maxPlayers)
	{
		this.name = name;
		this.playerCount = playerCount;
		this.maxPlayers = maxPlayers;
	}
	public byte maxPlayers { get; protected set; }
	public string name { get; protected set; }
	public int playerCount { get; protected set; }
	public override string ToString() { return "Room: '" + name + "' " + playerCount + "/" + maxPlayers; }
}
