// Stand-in for Photon Unity Networking (PhotonNetwork): a client of the stand-in relay server, whose address the setting
// PHOTON_SERVER=host:port gives (as PUN's PhotonServerSettings would). Unset or unreachable: the connect fails with
// OnFailedToConnectToPhoton. The relay protocol (rooms, RPCs to other peers) is not built yet: rooms fail to be made or joined.
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using UnityEngine;

public static class PhotonNetwork
{
	static TcpClient relay;
	static List<PhotonPlayer> players = new List<PhotonPlayer>();
	static List<RoomInfo> rooms = new List<RoomInfo>();
	public static string gameVersion;

	public static bool ConnectUsingSettings(string gameVersion)
	{
		PhotonNetwork.gameVersion = gameVersion;
		string server = Environment.GetEnvironmentVariable("PHOTON_SERVER");
		if (!string.IsNullOrEmpty(server))
		{
			try
			{
				int colon = server.LastIndexOf(':');
				relay = new TcpClient();
				relay.Connect(server.Substring(0, colon), int.Parse(server.Substring(colon + 1)));
				ServerAddress = server;
				connected = true;
				Network.SendToScene("OnConnectedToPhoton");
				Network.SendToScene("OnConnectedToMaster");
				return true;
			}
			catch (Exception e)
			{
				Debug.Log("PhotonNetwork: cannot reach " + server + ": " + e.Message);
				relay = null;
			}
		}
		connected = false;
		Network.SendToScene("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect);
		return false;
	}
	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
	{
		if (!connected)
			return false;
		Network.SendToScene("OnPhotonCreateRoomFailed");
		return false;
	}
	public static bool JoinRoom(string roomName)
	{
		if (!connected)
			return false;
		Network.SendToScene("OnPhotonJoinRoomFailed");
		return false;
	}
	public static bool LeaveRoom()
	{
		if (room == null)
			return false;
		room = null;
		players.Clear();
		Network.SendToScene("OnLeftRoom");
		return true;
	}
	public static RoomInfo[] GetRoomList() { return rooms.ToArray(); }
	public static string ServerAddress { get; private set; } = "";
	public static bool connected { get; private set; }
	public static bool isMasterClient { get { return room != null && players.Count > 0 && players[0] == player; } }
	public static TypedLobby lobby { get; set; } = new TypedLobby();
	public static PhotonPlayer player { get; private set; } = new PhotonPlayer(-1, "");
	public static PhotonPlayer[] playerList { get { return players.ToArray(); } }
	public static Room room { get; private set; }
}
