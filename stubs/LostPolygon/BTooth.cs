// Stand-in for LostPolygon.AndroidBluetoothMultiplayer.Examples.BTooth (Android Bluetooth Multiplayer plug-in): the Bluetooth
// link is carried by the engine's Network transport on loopback, on the LAN server port (NetCoreWork.server_port).
using System;
using UnityEngine;

namespace LostPolygon.AndroidBluetoothMultiplayer.Examples
{
	public class BTooth : UnityEngine.MonoBehaviour
	{
		public static int port = 5000;

		public static void CreateServer() { Network.InitializeServer(6, port, false); }
		public static void ConnectServer() { Network.Connect("127.0.0.1", port); }
		public static void BT_Disconnect() { Network.Disconnect(); }
	}
}
