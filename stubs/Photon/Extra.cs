// Stand-in for Photon Unity Networking (Room, TypedLobby): the joined room and the lobby.
public class Room : RoomInfo
{
	public Room(string name, int playerCount, byte maxPlayers) : base(name, playerCount, maxPlayers) { }
}
public class TypedLobby
{
	public string Name = "";
	public override string ToString() { return "lobby '" + Name + "'"; }
}
