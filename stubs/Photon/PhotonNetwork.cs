// Stand-in for Photon Unity Networking (PhotonNetwork): a client of the stand-in relay (stubs/Server/Relay.cs), whose address
// the setting PHOTON_SERVER=host:port gives (as PUN's PhotonServerSettings would). A background thread connects and reads the
// relay's lines; Host.BeforeFrame delivers them on the main thread as state and PUN callbacks. Unset, unreachable or silent
// for 10 s: OnFailedToConnectToPhoton. The lobby is joined on connecting (PUN's auto-join lobby).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Text.Json.Nodes;
using System.Threading;
using UnityEngine;

public static class PhotonNetwork
{
	static TcpClient relay;
	static StreamWriter writer;
	static ConcurrentQueue<JsonObject> inbox = new ConcurrentQueue<JsonObject>();
	static List<PhotonPlayer> players = new List<PhotonPlayer>();
	static List<RoomInfo> rooms = new List<RoomInfo>();
	static int master;

	public static bool ConnectUsingSettings(string gameVersion)
	{
		if (relay != null)
			return false;
		string server = Environment.GetEnvironmentVariable("PHOTON_SERVER");
		relay = new TcpClient();
		Host.BeforeFrame -= Deliver;
		Host.BeforeFrame += Deliver;
		TcpClient tcp = relay;
		new Thread(() => Read(tcp, server, gameVersion)) { IsBackground = true }.Start();
		return true;
	}

	// The reader thread: connect, say hello, then queue every line; the end of the connection is queued as "lost".
	static void Read(TcpClient tcp, string server, string version)
	{
		DisconnectCause cause = DisconnectCause.ExceptionOnConnect;
		string why = "";
		try
		{
			if (string.IsNullOrEmpty(server))
				throw new IOException("PHOTON_SERVER is not set");
			int colon = server.LastIndexOf(':');
			tcp.Connect(server.Substring(0, colon), int.Parse(server.Substring(colon + 1)));
			tcp.ReceiveTimeout = 10000;
			StreamWriter w = new StreamWriter(tcp.GetStream()) { AutoFlush = true, NewLine = "\n" };
			w.WriteLine(new JsonObject { ["op"] = "hello", ["version"] = version }.ToJsonString());
			writer = w;
			StreamReader r = new StreamReader(tcp.GetStream());
			string line;
			while ((line = r.ReadLine()) != null)
			{
				JsonObject m = JsonNode.Parse(line).AsObject();
				if ((string)m["op"] == "connected")
				{
					tcp.ReceiveTimeout = 0;
					cause = DisconnectCause.DisconnectByServer;
				}
				inbox.Enqueue(m);
			}
		}
		catch (Exception e)
		{
			why = e.Message;
			if (e.InnerException is SocketException se && se.SocketErrorCode == SocketError.TimedOut)
				cause = DisconnectCause.DisconnectByClientTimeout;
		}
		inbox.Enqueue(new JsonObject { ["op"] = "lost", ["cause"] = (int)cause, ["why"] = why });
	}

	static void Send(JsonObject m)
	{
		try
		{
			writer?.WriteLine(m.ToJsonString());
		}
		catch (Exception e) when (e is IOException || e is ObjectDisposedException)
		{
		}
	}

	// Runs before each frame: what the relay sent since the last frame, in order.
	static void Deliver()
	{
		JsonObject m;
		while (inbox.TryDequeue(out m))
		{
			switch ((string)m["op"])
			{
				case "connected":
					connected = true;
					ServerAddress = Environment.GetEnvironmentVariable("PHOTON_SERVER");
					ToScene("OnConnectedToPhoton");
					ToScene("OnJoinedLobby");
					break;
				case "rooms":
					rooms.Clear();
					foreach (JsonNode r in m["rooms"].AsArray())
						rooms.Add(new RoomInfo((string)r["name"], (int)r["count"], (byte)(int)r["max"]));
					break;
				case "joined":
					if (room != null || !connected)
						break;
					room = new Room((string)m["name"], 0, (byte)(int)m["max"]);
					player.ID = (int)m["actor"];
					players.Clear();
					foreach (JsonNode id in m["players"].AsArray())
						players.Add((int)id == player.ID ? player : new PhotonPlayer((int)id, ""));
					room.Count(players.Count);
					master = (int)m["master"];
					if ((bool)m["created"])
						ToScene("OnCreatedRoom");
					ToScene("OnJoinedRoom");
					break;
				case "failed":
					// A failed join raises no callback here, whereas PUN calls
					// OnPhotonJoinRoomFailed.
					if ((string)m["what"] == "create")
						ToScene("OnPhotonCreateRoomFailed");
					break;
				case "enter":
					if (room == null)
						break;
					// Remote players get an empty name, as the relay sends only actor numbers; PUN
					// passes each player's name too.
					PhotonPlayer p = new PhotonPlayer((int)m["id"], "");
					players.Add(p);
					room.Count(players.Count);
					ToScene("OnPhotonPlayerConnected", p);
					break;
				case "exit":
					p = Find((int)m["id"]);
					if (p == null)
						break;
					players.Remove(p);
					room.Count(players.Count);
					ToScene("OnPhotonPlayerDisconnected", p);
					break;
				case "master":
					if (room == null)
						break;
					master = (int)m["id"];
					ToScene("OnMasterClientSwitched", Find(master));
					break;
				case "left":
					ToScene("OnLeftRoom");
					ToScene("OnJoinedLobby");
					break;
				case "rpc":
					if (room != null)
						Receive((int)m["view"], (string)m["method"], m["args"].AsArray());
					break;
				case "lost":
					bool was = connected;
					relay.Close();
					relay = null;
					writer = null;
					connected = false;
					room = null;
					players.Clear();
					rooms.Clear();
					player.ID = -1;
					Debug.Log("PhotonNetwork: " + (was ? "lost " : "cannot reach ") + Environment.GetEnvironmentVariable("PHOTON_SERVER") + " " + m["why"]);
					if (was)
						ToScene("OnDisconnectedFromPhoton");
					else
						ToScene("OnFailedToConnectToPhoton", (DisconnectCause)(int)m["cause"]);
					break;
			}
		}
	}

	static PhotonPlayer Find(int id)
	{
		return room == null ? null : players.Find(x => x.ID == id);
	}

	// A PUN callback: sent by name to every script of the scene.
	static void ToScene(string name, object arg = null)
	{
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
			go.SendMessage(name, arg);
	}

	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
	{
		if (!connected || room != null)
			return false;
		Send(new JsonObject { ["op"] = "create", ["name"] = roomName, ["visible"] = isVisible, ["open"] = isOpen, ["max"] = maxPlayers });
		return true;
	}
	public static bool JoinRoom(string roomName)
	{
		if (!connected || room != null)
			return false;
		Send(new JsonObject { ["op"] = "join", ["name"] = roomName });
		return true;
	}
	public static bool LeaveRoom()
	{
		if (room == null)
			return false;
		room = null;
		players.Clear();
		player.ID = -1;
		Send(new JsonObject { ["op"] = "leave" });
		return true;
	}

	// PhotonView.RPC: All runs here at once and goes to the others through the relay; Others only through the relay.
	internal static void RPC(PhotonView view, string methodName, PhotonTargets target, object[] parameters)
	{
		if (room == null)
		{
			Debug.LogWarning("PhotonNetwork: RPC " + methodName + " outside a room");
			return;
		}
		JsonArray args = new JsonArray();
		foreach (object a in parameters)
			args.Add(Pack(a));
		Send(new JsonObject { ["op"] = "rpc", ["view"] = view.viewID, ["method"] = methodName, ["args"] = args });
		if (target == PhotonTargets.All)
			Invoke(view, methodName, parameters);
	}

	// RPC arguments as the code passes them: int, float, string, bool, Vector3, Quaternion.
	static JsonNode Pack(object a)
	{
		// Only these six types can be sent; PUN also serializes others, such as byte, double and
		// arrays.
		switch (a)
		{
			case int i: return new JsonArray("i", i);
			case float f: return new JsonArray("f", f);
			case string s: return new JsonArray("s", s);
			case bool b: return new JsonArray("b", b);
			case Vector3 v: return new JsonArray("v", v.x, v.y, v.z);
			case Quaternion q: return new JsonArray("q", q.x, q.y, q.z, q.w);
		}
		throw new ArgumentException("PhotonNetwork: an RPC cannot carry " + (a == null ? "null" : a.GetType().Name));
	}

	static object Unpack(JsonNode n)
	{
		JsonArray a = n.AsArray();
		switch ((string)a[0])
		{
			case "i": return (int)a[1];
			case "f": return (float)a[1];
			case "s": return (string)a[1];
			case "b": return (bool)a[1];
			case "v": return new Vector3((float)a[1], (float)a[2], (float)a[3]);
		}
		return new Quaternion((float)a[1], (float)a[2], (float)a[3], (float)a[4]);
	}

	static void Receive(int viewID, string methodName, JsonArray args)
	{
		object[] parameters = new object[args.Count];
		for (int i = 0; i < parameters.Length; i++)
			parameters[i] = Unpack(args[i]);
		foreach (PhotonView view in UnityEngine.Object.FindObjectsOfType(typeof(PhotonView)))
			if (view.viewID == viewID)
				Invoke(view, methodName, parameters);
	}

	// Calls the [PunRPC] methods of that name on the scripts of the view's GameObject.
	static void Invoke(PhotonView view, string methodName, object[] parameters)
	{
		foreach (MonoBehaviour mb in view.gameObject.GetComponents<MonoBehaviour>())
			foreach (MethodInfo m in mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (m.Name == methodName && m.GetParameters().Length == parameters.Length && m.IsDefined(typeof(PunRPC), true))
				{
					try
					{
						m.Invoke(mb, parameters);
					}
					catch (TargetInvocationException e)
					{
						Debug.LogError(methodName + ": " + e.InnerException);
					}
				}
	}

	public static RoomInfo[] GetRoomList() { return rooms.ToArray(); }
	public static string ServerAddress { get; private set; } = "";
	public static bool connected { get; private set; }
	public static bool isMasterClient { get { return room != null && player.ID == master; } }
	public static TypedLobby lobby { get; set; } = new TypedLobby();
	public static PhotonPlayer player { get; private set; } = new PhotonPlayer(-1, "");
	public static PhotonPlayer[] playerList { get { return players.ToArray(); } }
	public static Room room { get; private set; }
}
