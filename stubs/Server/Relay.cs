// Stand-in for the Photon server (master, lobby and game server in one): a relay on its own loopback port that keeps the
// rooms and their players and passes RPCs between the PUN clients (stubs/Photon). One JSON object a line over TCP.
// Client -> relay: hello {version} | create {name, visible, open, max} | join {name} | leave | rpc {view, method, args} (to the
// others in the room: the client runs an RPC to All itself).
// Relay -> client: connected | rooms {rooms} | joined {created, name, max, actor, master, players} | failed {what} |
// enter {id} | exit {id} | master {id} | left | rpc {view, method, args}.
// Rooms are kept per game version (as Photon keeps them per AppVersion); a room goes when its last player leaves.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

public static class Relay
{
	class Client
	{
		public StreamWriter Out;
		public string Version;
		public Room Room;
		public int Actor;
	}

	class Room
	{
		public string Name, Version;
		public int Max, NextActor = 1, Master;
		public bool Visible, Open;
		public List<Client> Players = new List<Client>();
	}

	static readonly object g_lock = new object();
	static List<Client> g_clients = new List<Client>();
	static List<Room> g_rooms = new List<Room>();

	// Starts listening on 127.0.0.1:port (0 = a free port) and returns the port.
	public static int Start(int port)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				TcpClient tcp = await listener.AcceptTcpClientAsync();
				new Thread(() => Serve(tcp)) { IsBackground = true }.Start();
			}
		});
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	static void Serve(TcpClient tcp)
	{
		Client c = new Client { Out = new StreamWriter(tcp.GetStream()) { AutoFlush = true, NewLine = "\n" } };
		try
		{
			StreamReader reader = new StreamReader(tcp.GetStream());
			string line;
			while ((line = reader.ReadLine()) != null)
			{
				JsonObject m = JsonNode.Parse(line).AsObject();
				lock (g_lock)
					Handle(c, m);
			}
		}
		catch (Exception)
		{
		}
		lock (g_lock)
		{
			Leave(c);
			g_clients.Remove(c);
		}
		tcp.Close();
	}

	static void Handle(Client c, JsonObject m)
	{
		switch ((string)m["op"])
		{
			case "hello":
				c.Version = (string)m["version"] ?? "";
				g_clients.Add(c);
				Send(c, new JsonObject { ["op"] = "connected" });
				Send(c, RoomList(c.Version));
				break;
			case "create":
				string name = (string)m["name"];
				if (c.Room != null || g_rooms.Any(r => r.Version == c.Version && r.Name == name))
				{
					Send(c, new JsonObject { ["op"] = "failed", ["what"] = "create" });
					break;
				}
				Room room = new Room { Name = name, Version = c.Version, Max = (int)m["max"], Visible = (bool)m["visible"], Open = (bool)m["open"] };
				g_rooms.Add(room);
				Enter(c, room, true);
				break;
			case "join":
				Room found = g_rooms.FirstOrDefault(r => r.Version == c.Version && r.Name == (string)m["name"]);
				if (c.Room != null || found == null || !found.Open || (found.Max > 0 && found.Players.Count >= found.Max))
					Send(c, new JsonObject { ["op"] = "failed", ["what"] = "join" });
				else
					Enter(c, found, false);
				break;
			case "leave":
				Leave(c);
				Send(c, new JsonObject { ["op"] = "left" });
				Send(c, RoomList(c.Version));
				break;
			case "rpc":
				if (c.Room == null)
					break;
				foreach (Client p in c.Room.Players)
					if (p != c)
						Send(p, m);
				break;
		}
	}

	static void Enter(Client c, Room room, bool created)
	{
		c.Room = room;
		c.Actor = room.NextActor++;
		room.Players.Add(c);
		if (room.Players.Count == 1)
			room.Master = c.Actor;
		JsonArray players = new JsonArray();
		foreach (Client p in room.Players)
			players.Add(p.Actor);
		Send(c, new JsonObject { ["op"] = "joined", ["created"] = created, ["name"] = room.Name, ["max"] = room.Max, ["actor"] = c.Actor, ["master"] = room.Master, ["players"] = players });
		foreach (Client p in room.Players)
			if (p != c)
				Send(p, new JsonObject { ["op"] = "enter", ["id"] = c.Actor });
		Lobby(room.Version);
	}

	// Takes the client out of its room: the others hear it, and the master passes to the lowest actor left.
	static void Leave(Client c)
	{
		Room room = c.Room;
		if (room == null)
			return;
		c.Room = null;
		room.Players.Remove(c);
		if (room.Players.Count == 0)
			g_rooms.Remove(room);
		foreach (Client p in room.Players)
			Send(p, new JsonObject { ["op"] = "exit", ["id"] = c.Actor });
		if (room.Master == c.Actor && room.Players.Count > 0)
		{
			room.Master = room.Players.Min(p => p.Actor);
			foreach (Client p in room.Players)
				Send(p, new JsonObject { ["op"] = "master", ["id"] = room.Master });
		}
		Lobby(room.Version);
	}

	// The visible rooms of a game version, as the lobby lists them.
	static JsonObject RoomList(string version)
	{
		JsonArray list = new JsonArray();
		foreach (Room r in g_rooms)
			if (r.Version == version && r.Visible)
				list.Add(new JsonObject { ["name"] = r.Name, ["count"] = r.Players.Count, ["max"] = r.Max, ["open"] = r.Open });
		return new JsonObject { ["op"] = "rooms", ["rooms"] = list };
	}

	// Sends the room list to every client of the version that is in the lobby (not in a room).
	static void Lobby(string version)
	{
		JsonObject list = RoomList(version);
		foreach (Client p in g_clients)
			if (p.Room == null && p.Version == version)
				Send(p, list);
	}

	static void Send(Client c, JsonObject m)
	{
		try
		{
			c.Out.WriteLine(m.ToJsonString());
		}
		catch (Exception e) when (e is IOException || e is ObjectDisposedException)
		{
		}
	}
}
