using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Network
	{
		public static NetworkConnectionError Connect(string IP, int remotePort) { throw new System.NotImplementedException(); }
		public static void Disconnect() { }
		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat) { throw new System.NotImplementedException(); }
		public static NetworkPlayer[] connections { get; }
		public static NetworkPeerType peerType { get; }
		public static NetworkPlayer player { get; }
	}
}
