using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class PhotonNetwork
{
	public static bool ConnectUsingSettings(string gameVersion) { throw new System.NotImplementedException(); }
	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers) { throw new System.NotImplementedException(); }
	public static RoomInfo[] GetRoomList() { throw new System.NotImplementedException(); }
	public static bool JoinRoom(string roomName) { throw new System.NotImplementedException(); }
	public static bool LeaveRoom() { throw new System.NotImplementedException(); }
	public static string ServerAddress { get; }
	public static bool connected { get; }
	public static bool isMasterClient { get; }
	public static TypedLobby lobby { get; set; }
	public static PhotonPlayer player { get; }
	public static PhotonPlayer[] playerList { get; }
	public static Room room { get; }
}
