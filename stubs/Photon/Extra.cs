// Stand-in for Photon Unity Networking (Room, TypedLobby): the joined room and the lobby.
public class Room : RoomInfo
{
	public Room(string name, int playerCount, byte maxPlayers) : base(name, playerCount, maxPlayers) { }
	internal void Count(int n) { playerCount = n; }
}
public class TypedLobby
{
	public string Name = "";
	public override string ToString() { return "lobby '" + Name + "'"; }
}
