public class Room : RoomInfo { }
public class TypedLobby { }
