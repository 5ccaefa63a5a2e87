// Stand-in for UnityEngine.Network (Unity's old networking, removed in 2018.2): a server and its clients over TCP.
// The server is player 0 and relays clients' RPCs by RPCMode; a reader thread per link queues what arrives, and Host.BeforeFrame
// delivers it on the main thread: RPCs to the NetworkView of the same view ID, and the network messages to the scene.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	/// <summary>
	/// Replaces Unity's own networking with plain TCP and a binary format of its own, so these
	/// peers can talk only to each other, not to a real Unity player.
	/// </summary>
	public class Network
	{
		class Link
		{
			public TcpClient tcp;
			public BinaryWriter w;
			public NetworkPlayer player;
		}
		static TcpListener s_Listener;
		static Link s_Server;
		static readonly List<Link> s_Clients = new List<Link>();
		static readonly ConcurrentQueue<Action> s_Inbox = new ConcurrentQueue<Action>();
		static int s_Session, s_Me = -1, s_Next;
		static bool s_Hooked;

		public static NetworkConnectionError Connect(string IP, int remotePort)
		{
			if (peerType != NetworkPeerType.Disconnected)
				return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			Start(NetworkPeerType.Connecting);
			int s = s_Session;
			IPAddress address;
			bool ok = IPAddress.TryParse(IP, out address);
			Thread(() =>
			{
				TcpClient tcp = new TcpClient();
				try
				{
					if (!ok)
						throw new SocketException();
					tcp.Connect(address, remotePort);
				}
				catch (SocketException)
				{
					tcp.Dispose();
					Queue(s, () =>
					{
						peerType = NetworkPeerType.Disconnected;
						SendToScene("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
					});
					return;
				}
				Read(new Link { tcp = tcp, player = new NetworkPlayer(0, IP) }, s, false);
			});
			return NetworkConnectionError.NoError;
		}

		public static void Disconnect()
		{
			bool was = peerType == NetworkPeerType.Server || peerType == NetworkPeerType.Client;
			s_Session++;
			s_Listener?.Stop();
			s_Listener = null;
			foreach (Link l in s_Clients)
				l.tcp.Close();
			s_Clients.Clear();
			s_Server?.tcp.Close();
			s_Server = null;
			s_Me = -1;
			peerType = NetworkPeerType.Disconnected;
			if (was)
				SendToScene("OnDisconnectedFromServer");
		}

		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			if (peerType != NetworkPeerType.Disconnected)
				return NetworkConnectionError.AlreadyConnectedToAnotherServer;
			// The connections and useNat arguments are ignored, so any number of clients is
			// accepted, unlike Unity, which caps incoming connections at that count.
			TcpListener listener = new TcpListener(IPAddress.Any, listenPort);
			try
			{
				listener.Start();
			}
			catch (SocketException)
			{
				return NetworkConnectionError.CreateSocketOrThreadFailure;
			}
			Start(NetworkPeerType.Server);
			s_Listener = listener;
			s_Me = 0;
			s_Next = 1;
			int s = s_Session;
			Thread(() =>
			{
				try
				{
					while (true)
					{
						TcpClient tcp = listener.AcceptTcpClient();
						Link l = new Link { tcp = tcp };
						Queue(s, () =>
						{
							l.player = new NetworkPlayer(s_Next++, ((IPEndPoint)tcp.Client.RemoteEndPoint).Address.ToString());
							s_Clients.Add(l);
							Write(l, 0, l.player.index);
							Thread(() => Read(l, s, true));
							SendToScene("OnPlayerConnected", l.player);
						}, tcp.Close);
					}
				}
				catch (SocketException) { }
				catch (ObjectDisposedException) { }
			});
			Queue(s, () => SendToScene("OnServerInitialized"));
			return NetworkConnectionError.NoError;
		}

		public static NetworkPlayer[] connections
		{
			get
			{
				List<NetworkPlayer> list = new List<NetworkPlayer>();
				foreach (Link l in s_Clients)
					list.Add(l.player);
				if (s_Server != null)
					list.Add(s_Server.player);
				return list.ToArray();
			}
		}
		public static NetworkPeerType peerType { get; private set; }
		public static NetworkPlayer player { get { return new NetworkPlayer(s_Me, localAddress ?? (localAddress = LocalAddress())); } }
		static string localAddress;

		// An RPC from this peer: the server sends it to its clients, a client to the server (which relays it); run here if a target.
		internal static void Send(NetworkView view, string name, RPCMode mode, object[] args)
		{
			// With no connection, the RPC is dropped silently here, where Unity logs an error.
			if (peerType == NetworkPeerType.Server && mode != RPCMode.Server)
				foreach (Link l in s_Clients.ToArray())
					Write(l, 1, s_Me, (int)mode, view.m_ViewID, name, args);
			else if (peerType == NetworkPeerType.Client)
				Write(s_Server, 1, s_Me, (int)mode, view.m_ViewID, name, args);
			else if (peerType != NetworkPeerType.Server)
				return;
			if (mode == RPCMode.All || (mode == RPCMode.Server && peerType == NetworkPeerType.Server))
				InvokeRPC(view.gameObject, name, args);
		}

		static void Start(NetworkPeerType type)
		{
			if (!s_Hooked)
			{
				s_Hooked = true;
				Host.BeforeFrame += () =>
				{
					Action a;
					while (s_Inbox.TryDequeue(out a))
						a();
				};
			}
			s_Session++;
			peerType = type;
		}

		static void Thread(ThreadStart run)
		{
			new Thread(run) { IsBackground = true }.Start();
		}

		// Runs a on the main thread if this peer is still in the session that queued it, else stale.
		static void Queue(int session, Action a, Action stale = null)
		{
			s_Inbox.Enqueue(() =>
			{
				if (session == s_Session)
					a();
				else
					stale?.Invoke();
			});
		}

		// Frames: kind 0 = welcome (the client's player number), kind 1 = RPC (sender, mode, view ID, name, arguments).
		static void Write(Link l, int kind, params object[] values)
		{
			try
			{
				if (l.w == null)
					l.w = new BinaryWriter(l.tcp.GetStream());
				l.w.Write((byte)kind);
				foreach (object v in values)
					Put(l.w, v);
				l.w.Flush();
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
			catch (InvalidOperationException) { }
		}

		/// <summary>
		/// Only int, float, string, Vector3, Quaternion and arrays of them are encoded; a
		/// NetworkPlayer or NetworkViewID, which Unity's RPCs can carry, throws here.
		/// </summary>
		static void Put(BinaryWriter w, object v)
		{
			if (v is int i) { w.Write('i'); w.Write(i); }
			else if (v is float f) { w.Write('f'); w.Write(f); }
			else if (v is string s) { w.Write('s'); w.Write(s); }
			else if (v is Vector3 p) { w.Write('v'); w.Write(p.x); w.Write(p.y); w.Write(p.z); }
			else if (v is Quaternion q) { w.Write('q'); w.Write(q.x); w.Write(q.y); w.Write(q.z); w.Write(q.w); }
			else if (v is object[] a) { w.Write('a'); w.Write(a.Length); foreach (object o in a) Put(w, o); }
			else throw new ArgumentException("RPC argument of type " + v?.GetType());
		}

		static object Get(BinaryReader r)
		{
			switch (r.ReadChar())
			{
				case 'i': return r.ReadInt32();
				case 'f': return r.ReadSingle();
				case 's': return r.ReadString();
				case 'v': return new Vector3(r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
				case 'q': return new Quaternion(r.ReadSingle(), r.ReadSingle(), r.ReadSingle(), r.ReadSingle());
				default:
					object[] a = new object[r.ReadInt32()];
					for (int i = 0; i < a.Length; i++)
						a[i] = Get(r);
					return a;
			}
		}

		// A link's reader: on the server one per client, on a client the link to the server (whose welcome makes it connected).
		static void Read(Link l, int s, bool server)
		{
			try
			{
				BinaryReader r = new BinaryReader(l.tcp.GetStream());
				while (true)
				{
					if (r.ReadByte() == 0)
					{
						int me = (int)Get(r);
						Queue(s, () =>
						{
							s_Server = l;
							s_Me = me;
							peerType = NetworkPeerType.Client;
							SendToScene("OnConnectedToServer");
						}, l.tcp.Close);
						continue;
					}
					int from = (int)Get(r);
					RPCMode mode = (RPCMode)(int)Get(r);
					int view = (int)Get(r);
					string name = (string)Get(r);
					object[] args = (object[])Get(r);
					Queue(s, () =>
					{
						if (server && mode != RPCMode.Server)
							foreach (Link c in s_Clients.ToArray())
								if (c != l)
									Write(c, 1, from, (int)mode, view, name, args);
						foreach (NetworkView v in Object.FindObjectsOfType(typeof(NetworkView)))
							if (v.m_ViewID == view)
								InvokeRPC(v.gameObject, name, args);
					});
				}
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
			l.tcp.Close();
			Queue(s, () =>
			{
				if (server)
				{
					s_Clients.Remove(l);
					SendToScene("OnPlayerDisconnected", l.player);
				}
				else if (s_Server == l)
				{
					s_Server = null;
					s_Me = -1;
					peerType = NetworkPeerType.Disconnected;
					SendToScene("OnDisconnectedFromServer");
				}
				else
				{
					peerType = NetworkPeerType.Disconnected;
					SendToScene("OnFailedToConnect", NetworkConnectionError.ConnectionFailed);
				}
			});
		}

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

		static void SendToScene(string name, object arg = null)
		{
			foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject)))
				go.SendMessage(name, arg);
		}
		static void InvokeRPC(GameObject go, string name, object[] args)
		{
			// Any method with this name and argument count runs, on each MonoBehaviour of the
			// object. Unity calls only methods marked [RPC] and also accepts a trailing
			// NetworkMessageInfo, which never matches here.
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.GetParameters().Length == args.Length)
						try
						{
							m.Invoke(mb, args);
						}
						catch (TargetInvocationException e)
						{
							Debug.LogError(e.InnerException);
						}
		}
	}
}
