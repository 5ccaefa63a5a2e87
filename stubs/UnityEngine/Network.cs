// Stand-in for UnityEngine.Network (Unity's old networking, removed in 2018.2): no transport yet. InitializeServer makes this
// peer the server (OnServerInitialized); Connect reaches nobody (OnFailedToConnect); Disconnect resets.
// Also the message calls the networking stand-ins share: a message to every object of the scene, and an RPC call on one object.
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;

namespace UnityEngine
{
	public class Network
	{
		public static NetworkConnectionError Connect(string IP, int remotePort)
		{
			if (peerType != NetworkPeerType.Disconnected)
				return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			SendToScene("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
			return NetworkConnectionError.NoError;
		}
		public static void Disconnect()
		{
			peerType = NetworkPeerType.Disconnected;
		}
		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			if (peerType != NetworkPeerType.Disconnected)
				return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			peerType = NetworkPeerType.Server;
			SendToScene("OnServerInitialized");
			return NetworkConnectionError.NoError;
		}
		public static NetworkPlayer[] connections { get { return new NetworkPlayer[0]; } }
		public static NetworkPeerType peerType { get; private set; }
		public static NetworkPlayer player { get { return new NetworkPlayer(localAddress ?? (localAddress = LocalAddress())); } }
		static string localAddress;

		// The address a peer would reach this machine at: the first up IPv4 interface that is not loopback, else loopback, else 0.0.0.0.
		static string LocalAddress()
		{
			string found = "0.0.0.0";
			foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
			{
				if (ni.OperationalStatus != OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback)
					continue;
				foreach (UnicastIPAddressInformation a in ni.GetIPProperties().UnicastAddresses)
				{
					if (a.Address.AddressFamily != AddressFamily.InterNetwork)
						continue;
					if (!IPAddress.IsLoopback(a.Address))
						return a.Address.ToString();
					found = a.Address.ToString();
				}
			}
			return found;
		}

		internal static void SendToScene(string name, object arg = null)
		{
			foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject)))
				go.SendMessage(name, arg);
		}
		internal static void InvokeRPC(GameObject go, string name, object[] args)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.GetParameters().Length == args.Length)
						m.Invoke(mb, args);
		}
	}
}
