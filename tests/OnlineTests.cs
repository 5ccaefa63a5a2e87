/*
 * Runs two or three game processes against a local GameServer, each configured through the
 * environment variables built by Env, and checks lobby, rooms, chat and races from both sides.
 * Lobby, Player and Host bring a fresh process to the name panel, to a connected lobby and into a
 * created room. Join adds a second process to that room, and Fight readies both players and starts
 * the race. Every wait names the processes whose loops must run, and Peer fills the room list over
 * raw TCP with no game process.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.Json.Nodes;
using System.Threading;
using System.Xml.Linq;
using Xunit;
using static Shared;

// The online jobs (mode 25), each player a process of the example, against the stand-in server (Server.dll) whose Photon
// relay the game reaches through PHOTON_SERVER. Messages travel between the processes in real time, so a test runs the
// players' loops in turn until what it waits for shows (Until).
public class OnlineTests
{
	// A peer that speaks the relay's line protocol, to fill the room list beyond what a few players make.
	sealed class Peer : IDisposable
	{
		/// <summary>
		/// The constructor connects the client. reader and writer share its stream, and Dispose
		/// closes it, after which the server drops this peer from its room, as the vanished-room
		/// test relies on.
		/// </summary>
		readonly TcpClient tcp = new TcpClient();
		readonly StreamReader reader;
		readonly StreamWriter writer;

		public Peer(int port, string op, string room, int max = 6)
		{
			tcp.Connect(IPAddress.Loopback, port);
			reader = new StreamReader(tcp.GetStream());
			writer = new StreamWriter(tcp.GetStream()) { AutoFlush = true, NewLine = "\n" };
			// One JSON object per line: first hello with the version, then create or join for room
			// "ACAR2$" plus the room name, visible and open, with max players (6 by default).
			writer.WriteLine(new JsonObject { ["op"] = "hello", ["version"] = "v1.0" }.ToJsonString());
			writer.WriteLine(new JsonObject { ["op"] = op, ["name"] = "ACAR2$" + room, ["visible"] = true, ["open"] = true, ["max"] = max }.ToJsonString());
			// The loop blocks until a line mentions "joined", so a Peer exists only once it sits
			// in its room.
			while (!reader.ReadLine().Contains("\"joined\""))
			{
			}
		}

		public void Dispose() => tcp.Close();
	}

	static Dictionary<string, string> Env(int photon, int http = 0, string version = null)
	{
		// The relay is always on the loopback address. http_proxy is set only for a nonzero port,
		// which the race test passes as server.Port. GAME_NET_VERSION overrides the version the
		// game reports, as the version test does with "99".
		Dictionary<string, string> env = new Dictionary<string, string> { ["PHOTON_SERVER"] = "127.0.0.1:" + photon };
		if (http != 0)
			env["http_proxy"] = "http://127.0.0.1:" + http;
		if (version != null)
			env["GAME_NET_VERSION"] = version;
		return env;
	}

	// From the first run to the lobby's name panel: language, daily reward, play, online.
	static ExampleProcess Lobby(Dictionary<string, string> env)
	{
		// Passing no directory makes this a first start, which is why the language and
		// daily-reward panels must be passed before Play. Each screen returned along the way is
		// ignored.
		ExampleProcess game = new ExampleProcess(null, env);
		foreach (string c in new[] { "tap image43", "tap button61", "tap button87", "tap button98", "tap button139" })
			game.Send(c);
		return game;
	}

	// A player who has named himself and is connected (Create and Join no longer passive).
	static ExampleProcess Player(Dictionary<string, string> env, string name)
	{
		ExampleProcess game = Lobby(env);
		game.Send("type textfield2 " + name);
		game.Send("tap button1");
		// Create Room drops "(passive)" only once the connection is up, so this wait marks the
		// connected lobby.
		Until(() => Line(game.Screen, "button4") == "button4 Create Room", game);
		return game;
	}

	static ExampleProcess Host(Dictionary<string, string> env, string name, string room)
	{
		ExampleProcess game = Player(env, name);
		game.Send("tap button4");
		game.Send("type textfield5 " + room);
		game.Send("tap button17");
		// The host's own name in label16, the seat-0 label, shows that the room is made and
		// entered.
		Until(() => Line(game.Screen, "label16") == "label16 " + name, game);
		return game;
	}

	// Opens the room list and joins the room in row 1.
	static void Join(ExampleProcess guest, ExampleProcess host)
	{
		guest.Send("tap button5");
		// label118 is the count in list row 1, and while it is the bare widget name no room is
		// listed. Only after that is row 1 (image45) chosen and joined. The last wait runs both
		// loops so the host handles the join too.
		Until(() => Line(guest.Screen, "label118") != "label118", guest);
		guest.Send("tap image45");
		guest.Send("tap button19");
		Until(() => Line(guest.Screen, "label70") != null && Line(guest.Screen, "label16") != "label16", guest, host);
	}

	/// <summary>
	/// Unlike Line, this needs the whole line to be the container name alone, so "container2
	/// (passive)" does not count as shown.
	/// </summary>
	static bool Shows(string screen, string container) => screen.Split('\n').Any(l => l.TrimEnd('\r') == container);

	/// <summary>
	/// "Pilot" (5 letters) is too short and "PilotWithAVeryLongName" (22) too long, and both keep
	/// container1. "PilotOne" (8) resets the hint, opens container2 and is saved as Rec_Name.
	/// </summary>
	[Fact]
	public void Lobby_name_must_have_6_to_18_characters()
	{
		using (ExampleProcess game = Lobby(new Dictionary<string, string>()))
		{
			Assert.Equal("label1 Online", Line(game.Screen, "label1"));
			game.Send("type textfield2 Pilot");
			Assert.Equal("label89 Name too short (6-18 characters)", Line(game.Send("tap button1"), "label89"));
			game.Send("type textfield2 PilotWithAVeryLongName");
			Assert.Equal("label89 Name too long (6-18 characters)", Line(game.Send("tap button1"), "label89"));
			Assert.True(Shows(game.Screen, "container1"));
			game.Send("type textfield2 PilotOne");
			Assert.Equal("label89 Name: 6-18 characters", Line(game.Screen, "label89"));
			Assert.True(Shows(game.Send("tap button1"), "container2"));
			Assert.False(Shows(game.Screen, "container1"));
			Assert.Equal("PilotOne", (string)XDocument.Load(Path.Combine(game.DataDir, "XML_DB.xml")).Root.Attribute("Rec_Name"));
		}
	}

	[Fact]
	public void Connecting_is_shown_and_a_down_server_leaves_only_back()
	{
		// Port 0 lets the OS choose a free port. silent listens but never replies, so that game
		// stays at Connecting. closed is stopped once its port is read, so connecting there is
		// refused.
		TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
		silent.Start();
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		int down = ((IPEndPoint)closed.LocalEndpoint).Port;
		closed.Stop();
		using (ExampleProcess waiting = Lobby(Env(((IPEndPoint)silent.LocalEndpoint).Port)))
		using (ExampleProcess game = Lobby(Env(down)))
		{
			waiting.Send("type textfield2 PilotOne");
			waiting.Send("tap button1");
			// After 30 frames the game is still at Connecting, with Create and button6 both
			// passive.
			Assert.Equal("label87 Connecting to server...", Line(waiting.Send("frames 30"), "label87"));
			Assert.Equal("button4 Create Room (passive)", Line(waiting.Screen, "button4"));
			Assert.Equal("button6 (passive)", Line(waiting.Screen, "button6"));

			game.Send("type textfield2 PilotTwo");
			game.Send("tap button1");
			Until(() => Line(game.Screen, "label87") == "label87 Cannot connect to server", game);
			Assert.Equal("button4 Create Room (passive)", Line(game.Screen, "button4"));
			Assert.Equal("button5 Join Room (passive)", Line(game.Screen, "button5"));
			// With the server down, Join (button5) keeps container2, while button6 returns to
			// container1.
			Assert.True(Shows(game.Send("tap button5"), "container2"));
			Assert.True(Shows(game.Send("tap button6"), "container1"));
		}
		// silent is stopped only after both processes are disposed.
		silent.Stop();
	}

	/// <summary>
	/// Room names must be 3 to 18 characters: "ab" (2) and "RoomNameLongerThan18" (20) are refused
	/// as they are typed. "Ro$m" has a valid length, but create keeps container10 open. The host
	/// takes seat 0 (label16), and label128 ends with the room name. A second player is told the
	/// name is taken while typing it, and create keeps its panel.
	/// </summary>
	[Fact]
	public void Created_room_name_is_checked_and_the_host_takes_seat_0()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess host = Player(Env(server.Photon), "PilotOne"))
		using (ExampleProcess other = Player(Env(server.Photon), "PilotTwo"))
		{
			host.Send("tap button4");
			Assert.True(Shows(host.Screen, "container10"));
			Assert.Equal("label94 Room name too short (3-18 characters)", Line(host.Send("type textfield5 ab"), "label94"));
			Assert.Equal("label94 Room name too long (3-18 characters)", Line(host.Send("type textfield5 RoomNameLongerThan18"), "label94"));
			host.Send("type textfield5 Ro$m");
			Assert.True(Shows(host.Send("tap button17"), "container10"));
			host.Send("type textfield5 RoomA");
			host.Send("tap button17");
			Until(() => Line(host.Screen, "label16") == "label16 PilotOne", host);
			Assert.Equal("image11", Line(host.Screen, "image11"));
			Assert.Equal("image26", Line(host.Screen, "image26"));
			Until(() => Line(host.Screen, "label128").EndsWith(" Room: RoomA"), host);

			other.Send("tap button4");
			Until(() => Line(other.Send("type textfield5 RoomA"), "label94") == "label94 Room name already taken", other);
			Assert.True(Shows(other.Send("tap button17"), "container10"));
		}
	}

	/// <summary>
	/// Row 1 lists RoomA with 1 of 6 places, and button19 stays hidden until the row is tapped.
	/// After the join both screens show PilotOne in seat 0 and PilotTwo in seat 1, with car 0 in
	/// image18. The guest has neither image26, which the host has, nor image30.
	/// </summary>
	[Fact]
	public void Guest_joins_a_listed_room_and_both_see_the_seats()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess host = Host(Env(server.Photon), "PilotOne", "RoomA"))
		using (ExampleProcess guest = Player(Env(server.Photon), "PilotTwo"))
		{
			guest.Send("tap button5");
			Until(() => Line(guest.Screen, "label109") == "label109 RoomA", guest);
			Assert.Equal("label118 1 / 6", Line(guest.Screen, "label118"));
			Assert.Null(Line(guest.Screen, "button19"));
			guest.Send("tap image45");
			guest.Send("tap button19");
			Until(() => Line(guest.Screen, "label17") == "label17 PilotTwo" && Line(host.Screen, "label17") == "label17 PilotTwo", host, guest);
			foreach (ExampleProcess g in new[] { host, guest })
			{
				Assert.Equal("label16 PilotOne", Line(g.Screen, "label16"));
				Assert.Equal("image18 rank_car0", Line(g.Screen, "image18"));
			}
			Assert.Null(Line(guest.Screen, "image26"));
			Assert.Null(Line(guest.Screen, "image30"));
		}
	}

	[Fact]
	public void Room_list_pages_by_nine_and_a_full_or_vanished_room_is_not_joined()
	{
		using (GameServer server = new GameServer())
		{
			// Nine rooms fill page 1, rows label109 to label117. Room99, the tenth, moves to page
			// 2 together with "Full", whose creator and five joiners make 6 of 6.
			List<Peer> peers = Enumerable.Range(1, 9).Select(i => new Peer(server.Photon, "create", "Room" + i)).ToList();
			Peer gone = new Peer(server.Photon, "create", "Room99");
			peers.Add(new Peer(server.Photon, "create", "Full"));
			for (int i = 1; i < 6; i++)
				peers.Add(new Peer(server.Photon, "join", "Full"));
			using (ExampleProcess guest = Player(Env(server.Photon), "PilotTwo"))
			{
				guest.Send("tap button5");
				Until(() => Line(guest.Screen, "label117") == "label117 Room9", guest);
				Assert.Equal("label109 Room1", Line(guest.Screen, "label109"));
				guest.Send("tap button22");
				Until(() => Line(guest.Screen, "label109") == "label109 Room99", guest);
				Assert.Equal("label96 P. 2", Line(guest.Screen, "label96"));
				Assert.Equal("label100 10", Line(guest.Screen, "label100"));
				Assert.Equal("label119 6 / 6", Line(guest.Screen, "label119"));
				Assert.Equal("label111", Line(guest.Screen, "label111"));
				// Choosing the full row (image46) shows no join button.
				Assert.Null(Line(guest.Send("tap image46"), "button19"));

				Assert.Equal("button19", Line(guest.Send("tap image45"), "button19"));
				// The second of sleep gives the server time to drop Room99, and one frame runs
				// before the join. The join then fails: the guest stays on container11 with no
				// button19, and the refreshed list moves Full to row 1.
				gone.Dispose();
				Thread.Sleep(1000);
				guest.Send("frames 1");
				guest.Send("tap button19");
				Assert.True(Shows(guest.Screen, "container11"));
				Assert.Null(Line(guest.Screen, "button19"));
				Until(() => Line(guest.Screen, "label109") == "label109 Full", guest);
			}
			peers.ForEach(p => p.Dispose());
		}
	}

	/// <summary>
	/// The first wait lets b's record fill in (T 0, 100% for a new player) before a leaves. Once a,
	/// the host, leaves, b in seat 1 gets image26, image12 and image30, while seat 0 (label16)
	/// empties and image11 goes.
	/// </summary>
	[Fact]
	public void Host_leaving_passes_the_host_on_and_frees_the_seat()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess a = Host(Env(server.Photon), "PilotOne", "RoomA"))
		using (ExampleProcess b = Player(Env(server.Photon), "PilotTwo"))
		{
			Join(b, a);
			Until(() => Line(b.Screen, "label138") == "label138 T: 0 W: 100% R: 100%" && Line(b.Screen, "label139") != "label139", a, b);
			a.Send("tap button7");
			Assert.True(Shows(a.Screen, "container2"));
			Until(() => Line(b.Screen, "image26") != null, a, b);
			Assert.Equal("label16", Line(b.Screen, "label16"));
			Assert.Null(Line(b.Screen, "image11"));
			Assert.Equal("image12", Line(b.Screen, "image12"));
			Assert.Equal("image30", Line(b.Screen, "image30"));

			// the seat left free is taken again, and the host there is the one after the last seat: the first used one
			Join(a, b);
			Until(() => Line(a.Screen, "label16") == "label16 PilotOne" && Line(b.Screen, "label16") == "label16 PilotOne", a, b);
			Assert.Equal("image12", Line(a.Screen, "image12"));
			Assert.Null(Line(a.Screen, "image26"));
			// Now that a holds seat 0 and b seat 1, b leaving gives a image26 and image11 and
			// empties seat 1 (label17).
			b.Send("tap button7");
			Until(() => Line(a.Screen, "image26") != null, a, b);
			Assert.Equal("image11", Line(a.Screen, "image11"));
			Assert.Equal("label17", Line(a.Screen, "label17"));
		}
	}

	/// <summary>
	/// With GAME_NET_VERSION 99 the older game still enters seat 1, but it shows label71 and no
	/// Ready button11. The host keeps button11 and shows no label71.
	/// </summary>
	[Fact]
	public void Older_game_is_blocked_by_the_version_check()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess host = Host(Env(server.Photon), "PilotOne", "RoomA"))
		using (ExampleProcess old = Player(Env(server.Photon, version: "99"), "PilotOld"))
		{
			Join(old, host);
			Until(() => Line(host.Screen, "label17") == "label17 PilotOld" && Line(old.Screen, "label71") != null, host, old);
			Assert.Null(Line(old.Screen, "button11"));
			Assert.Null(Line(host.Screen, "label71"));
			Assert.Equal("button11", Line(host.Screen, "button11"));
		}
	}

	[Fact]
	public void Chat_shows_both_players_the_last_20_lines()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess host = Host(Env(server.Photon), "PilotOne", "RoomA"))
		using (ExampleProcess guest = Player(Env(server.Photon), "PilotTwo"))
		{
			Join(guest, host);
			host.Send("type textfield1 hello there");
			host.Send("tap button8");
			Until(() => Line(guest.Screen, "label49") == "label49 hello there", host, guest);
			for (int i = 1; i <= 19; i++)
			{
				guest.Send("type textfield1 line " + i);
				guest.Send("tap button8");
			}
			Until(() => Line(host.Screen, "label49") == "label49 line 19", host, guest);
			foreach (ExampleProcess g in new[] { host, guest })
			{
				Assert.Equal("label29 PilotTwo", Line(g.Screen, "label29"));
				Assert.Equal("label48 PilotOne", Line(g.Screen, "label48"));
				Assert.Equal("label68 hello there", Line(g.Screen, "label68"));
				Assert.Equal("label50 line 18", Line(g.Screen, "label50"));
			}
			Assert.Equal("textfield1", Line(guest.Screen, "textfield1"));
			guest.Send("type textfield1 line 20");
			guest.Send("tap button8");
			Until(() => Line(host.Screen, "label68") == "label68 line 1", host, guest);
		}
	}

	// Both ready (guest first), then the host's Fight; until both race scenes show the HUD.
	static void Fight(ExampleProcess host, ExampleProcess guest)
	{
		guest.Send("tap button11");
		Until(() => Line(host.Screen, "label23") == "label23 Ready", host, guest);
		host.Send("tap button11");
		Until(() => Line(host.Screen, "button10") != null, host, guest);
		host.Send("tap button10");
		// label1 starting "1  /" is the lap counter on lap 1, so once both show it, both race
		// scenes are loaded.
		Until(() => Line(host.Screen, "label1") != null && Line(host.Screen, "label1").StartsWith("label1 1  /") && Line(guest.Screen, "label1").StartsWith("label1 1  /"), host, guest);
	}

	/// <summary>
	/// image38, for laps, is shown only to the host, and one tap gives Laps: 2. The guest's image29
	/// and image27 change its car, which the host sees as rank_car1 and then rank_car0. Once the
	/// guest is ready, image29 is gone and the host's Fight stays hidden for 10 frames. After the
	/// host is ready, Fight shows only for the host and starts a 2-lap race.
	/// </summary>
	[Fact]
	public void Host_picks_track_and_laps_and_fight_after_ready_loads_every_level()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess host = Host(Env(server.Photon), "PilotOne", "RoomA"))
		using (ExampleProcess guest = Player(Env(server.Photon), "PilotTwo"))
		{
			Join(guest, host);
			Assert.Null(Line(guest.Screen, "image38"));
			host.Send("tap image38");
			guest.Send("tap image29");
			Until(() => Line(guest.Screen, "label82") == "label82 Laps: 2" && Line(host.Screen, "image18") == "image18 rank_car1", host, guest);
			guest.Send("tap image27");
			Until(() => Line(host.Screen, "image18") == "image18 rank_car0", host, guest);

			// Fight needs two ready players, the host among them
			guest.Send("tap button11");
			Until(() => Line(host.Screen, "label23") == "label23 Ready", host, guest);
			Assert.Null(Line(host.Send("frames 10"), "button10"));
			Assert.Null(Line(guest.Screen, "image29"));
			host.Send("tap button11");
			Until(() => Line(host.Screen, "button10") != null, host, guest);
			Assert.Null(Line(guest.Screen, "button10"));
			host.Send("tap button10");
			Until(() => Line(host.Screen, "label1") == "label1 1  /  2" && Line(guest.Screen, "label1") == "label1 1  /  2", host, guest);
		}
	}

	/// <summary>
	/// image5 opens container3 during the race, and button15 leaves it. The guest returns to the
	/// room with one game counted, no win or loss, and Ready shown again.
	/// </summary>
	[Fact]
	public void Quitting_the_race_brings_the_player_back_to_the_room()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess host = Host(Env(server.Photon), "PilotOne", "RoomA"))
		using (ExampleProcess guest = Player(Env(server.Photon), "PilotTwo"))
		{
			Join(guest, host);
			Fight(host, guest);
			guest.Send("tap image5");
			Assert.True(Shows(guest.Screen, "container3"));
			guest.Send("tap button15");
			Until(() => Line(guest.Screen, "label70") == "label70 PilotTwo", host, guest);
			Assert.Equal("label22 Fight", Line(guest.Screen, "label22"));
			Assert.Contains("Total(T): 1   Win: 0   Lose: 0  Win Rate(W): 0%    Reputation(R): 0%", Line(guest.Screen, "label77"));
			Assert.Equal("button11", Line(guest.Screen, "button11"));
		}
	}

	[Fact]
	public void Losing_the_server_in_the_race_or_the_room_leads_back_to_the_lobby_or_menu_and_the_lobby_connects_again()
	{
		// The port is read before the using so the second server can bind the same port after the
		// first is disposed inside the block.
		GameServer server = new GameServer();
		int photon = server.Photon;
		using (server)
		using (ExampleProcess host = Host(Env(server.Photon), "PilotOne", "RoomA"))
		using (ExampleProcess guest = Player(Env(server.Photon), "PilotTwo"))
		using (ExampleProcess alone = Host(Env(server.Photon), "PilotSolo", "RoomB"))
		{
			Join(guest, host);
			Fight(host, guest);
			// Disposing here stops the server while all three processes still run. Both racers
			// then show container6, and the guest's button21 leads to the name panel, container1,
			// not container7.
			server.Dispose();
			Until(() => Shows(host.Screen, "container6") && Shows(guest.Screen, "container6"), host, guest);
			guest.Send("tap button21");
			Until(() => Line(guest.Screen, "label89") != null, guest);
			guest.Send("seconds 1");
			Assert.True(Shows(guest.Screen, "container1"));
			Assert.False(Shows(guest.Screen, "container7"));

			// The lone host in RoomB gets container7 without container3, and button12 leads to
			// container6 with the online button button139.
			Until(() => Shows(alone.Screen, "container7"), alone);
			Assert.False(Shows(alone.Screen, "container3"));
			alone.Send("tap button12");
			Assert.True(Shows(alone.Screen, "container6"));
			Assert.Equal("button139", Line(alone.Screen, "button139"));

			// the server back on the same port: the guest's name step connects anew, to a lobby without the room of before, and
			// a room is created there
			using (GameServer again = new GameServer(null, "--photon", photon.ToString()))
			{
				Assert.Equal(photon, again.Photon);
				guest.Send("tap button1");
				Until(() => Line(guest.Screen, "button4") == "button4 Create Room", guest);
				// Four more seconds pass with no container3 before the new room is created.
				guest.Send("seconds 4");
				Assert.False(Shows(guest.Screen, "container3"));
				guest.Send("tap button4");
				guest.Send("type textfield5 RoomC");
				guest.Send("tap button17");
				Until(() => Line(guest.Screen, "label16") == "label16 PilotTwo", guest);
			}
		}
	}

	/// <summary>
	/// Both processes also get the server's HTTP port as proxy. The guest's touch at (350, 90) is
	/// held with no untouch, so it brakes through the whole race. The winner must hold place 1, and
	/// its GV 0 equals the prize in label8. GV 65, 66 and 67 read 1,1,0 for the winner and 1,0,1
	/// for the loser, matching the loser's Total 1, Win 0, Lose 1.
	/// </summary>
	[Fact]
	public void Networked_race_ranks_the_players_pays_the_winner_and_returns_to_the_room()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess host = Host(Env(server.Photon, server.Port), "PilotOne", "RoomA"))
		using (ExampleProcess guest = Player(Env(server.Photon, server.Port), "PilotTwo"))
		{
			Join(guest, host);
			Fight(host, guest);
			// the guest brakes all the way (the pad's brake), so the host finishes well ahead on both sides
			guest.Send("touch 350 90");
			Until(() => Shows(host.Screen, "container2") && Shows(guest.Screen, "container2"), host, guest);
			ExampleProcess winner = Line(host.Screen, "image28") == "image28 rank_1" ? host : guest, loser = winner == host ? guest : host;
			Assert.Equal("image28 rank_1", Line(winner.Screen, "image28"));
			Assert.Equal("image27 over_ui_failure_ENG", Line(loser.Screen, "image27"));
			Assert.Equal("label5 2", Line(loser.Screen, "label5"));
			string prize = Line(winner.Screen, "label8").Split(' ')[1];
			Assert.True(int.Parse(prize) > 0);
			Assert.Equal(int.Parse(prize), new Saved(winner).GV(0));
			Assert.Equal(new[] { 1, 1, 0 }, new[] { 65, 66, 67 }.Select(new Saved(winner).GV));
			Assert.Equal(new[] { 1, 0, 1 }, new[] { 65, 66, 67 }.Select(new Saved(loser).GV));

			winner.Send("tap button3");
			loser.Send("tap button3");
			Until(() => Shows(winner.Screen, "container19") && Line(loser.Screen, "label70") != null, host, guest);
			winner.Send("tap button41");
			// The W rate in the loser's label138 is 100 only when the host won, so this row tracks
			// the host's record, whichever player is watching.
			Until(() => Line(winner.Screen, "label70") != null && Line(loser.Screen, "label138") == "label138 T: 1 W: " + (winner == host ? "100" : "0") + "% R: 100%", host, guest);
			Assert.Contains("Total(T): 1   Win: 0   Lose: 1", Line(loser.Screen, "label77"));
			Assert.Contains("Total scores: " + prize, Line(winner.Screen, "label77"));
		}
	}
}
