using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using Xunit;
using static Shared;

// The server jobs, each from the program's start against the stand-in server (Server.dll, copied next to the tests)
// started on a free loopback port; the game reaches it through http_proxy.
public class ServerTests
{
	internal static Dictionary<string, string> Proxy(int port) => new Dictionary<string, string> { ["http_proxy"] = "http://127.0.0.1:" + port };

	static ExampleProcess Game(int port, string dataDir = null) => new ExampleProcess(dataDir, Proxy(port));

	// First run: language flags, then the daily reward, to the hub.
	internal static ExampleProcess FirstRun(int port)
	{
		ExampleProcess game = Game(port);
		game.Send("tap image43");
		game.Send("tap button61");
		game.Send("tap button87");
		return game;
	}

	// A copy of the game's data folder with the coins (GV_I[0]) set, as a restart with a changed save.
	static string CopyWithCoins(string dataDir, int coins)
	{
		string dir = Directory.CreateTempSubdirectory("game").FullName;
		foreach (string f in Directory.GetFiles(dataDir))
			File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
		Edit(dir, "0=" + coins);
		return dir;
	}

	static string Money(int coins) => "label55 " + coins.ToString("c0", CultureInfo.InvariantCulture);

	// The FB invite reward opens the rank-submit popup (type 5); the name goes to the server as a PostIndiv.
	static void PostFbInvite(ExampleProcess game, string name)
	{
		game.Send("tap button57");
		Assert.NotEmpty(Block(game.Screen, "container19"));
		game.Send("type textfield1 " + name);
		game.Send("tap button41");
		game.Send("seconds 1");
	}

	[Fact]
	public void Ranking_board_lists_the_names_and_scores_that_the_game_posted()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess game = FirstRun(server.Port))
		{
			PostFbInvite(game, "Maverick");
			Assert.Empty(Block(game.Screen, "container19"));
			Assert.Contains("\"Name\": \"Maverick\"", server.State);
			// done0_<UID>: the server's UID is kept
			Assert.Equal(1, new Saved(game).GV(25));

			game.Send("tap button6");
			game.Send("tap button59");
			game.Send("seconds 1");
			Assert.Contains("label17 Ranking", Block(game.Screen, "container20"));
			Assert.Contains("dropDownList1", Block(game.Screen, "container20"));
			string[] board = Block(game.Screen, "container20");
			Assert.Contains("label194 Maverick", board);
			Assert.Contains("label204 1", board);
			Assert.DoesNotContain(board, l => l.StartsWith("label195"));
		}
	}

	[Fact]
	public void Ranking_board_with_no_scores_shows_the_empty_text()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess game = FirstRun(server.Port))
		{
			game.Send("tap button6");
			game.Send("tap button59");
			game.Send("seconds 1");
			string[] board = Block(game.Screen, "container20");
			Assert.Contains("label17 Ranking", board);
			Assert.DoesNotContain(board, l => l.StartsWith("label194") || l.StartsWith("image201"));
		}
	}

	[Fact]
	public void Ranking_board_with_the_server_down_leaves_the_list_unfilled()
	{
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		using (ExampleProcess game = FirstRun(port))
		{
			game.Send("tap button6");
			game.Send("tap button59");
			game.Send("seconds 1");
			// the reply is empty: the error popup, no list text
			string[] board = Block(game.Screen, "container20");
			Assert.Contains("image201", board);
			Assert.Contains("label17 Loading...", board);
		}
	}

	[Fact]
	public void Cloud_restore_brings_back_the_backed_up_money()
	{
		using (GameServer server = new GameServer())
		{
			string first;
			using (ExampleProcess game = FirstRun(server.Port))
				first = CopyWithCoins(game.DataDir, 4321);
			string second;
			using (ExampleProcess game = Game(server.Port, first))
			{
				Assert.Contains(Money(4321), game.Screen);
				game.Send("tap button134");
				game.Send("tap button135");
				game.Send("seconds 1");
				Assert.Contains("label216 Backup done", Block(game.Screen, "container37"));
				// kept under the Facebook user's ID, which the data folder holds
				Assert.Contains("\"" + File.ReadAllText(Path.Combine(game.DataDir, "fb_user.txt")) + "\"", server.State);
				second = CopyWithCoins(game.DataDir, 7);
			}
			using (ExampleProcess game = Game(server.Port, second))
			{
				Assert.Contains(Money(7), game.Screen);
				game.Send("tap button134");
				game.Send("tap button136");
				game.Send("seconds 1");
				Assert.Contains("label216 Restore done", Block(game.Screen, "container37"));
				Assert.Contains(Money(4321), game.Screen);
			}
		}
	}

	[Fact]
	public void Cloud_restore_with_no_backup_says_so()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess game = FirstRun(server.Port))
		{
			game.Send("tap button134");
			game.Send("tap button136");
			game.Send("seconds 1");
			Assert.Contains("label216 No backup", Block(game.Screen, "container37"));
		}
	}

	[Fact]
	public void Game_init_keeps_the_server_time_offset_and_a_newer_version_forces_the_upgrade()
	{
		using (GameServer server = new GameServer(null, "--version", "9.0.0"))
		using (ExampleProcess game = Game(server.Port))
		{
			string[] box = Block(game.Screen, "container24");
			Assert.Contains("label115 Upgrade", box);
			Assert.Contains("label116 Exiting Game", box);
			Assert.Equal("label57 New version 9.0.0 is out. Please update.", Line(game.Screen, "label57", "container2 (passive)"));
			// server time = local seconds (DateTime ticks) + LG[2]; LG[3] = the time of this init
			long local = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
			Saved saved = new Saved(game);
			Assert.InRange(local + saved.LG(2) - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -30, 30);
			Assert.InRange(local - saved.LG(3), 0, 30);
		}
	}

	[Fact]
	public void Game_init_with_the_same_version_shows_no_upgrade()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess game = FirstRun(server.Port))
			Assert.Empty(Block(game.Screen, "container24"));
	}

	static string PromoItem(int id, int slot) => "{\"ID\": " + id + ", \"Visible\": 1, \"ADVPos0\": " + slot + ", \"ADVPos1\": 9, \"ADVPos2\": 9, \"PIC_NAME\": \"promo" + id
		+ "\", \"PIC_LNK\": \"http://promo.example/pic/promo" + id + ".png\", \"LNK_GP\": \"market://details?id=promo" + id + "\", \"LNK_IOS\": \"\", \"LNK_AMZ\": \"\"}";

	static readonly string Promo = "{\"GpicVer\": 2, \"Gpic\": [" + PromoItem(5, 0) + ", " + PromoItem(6, 1) + "]}";

	[Fact]
	public void A_newer_promo_list_brings_its_pictures_a_tap_opens_its_link_and_it_is_cached_for_the_next_start()
	{
		using (GameServer server = new GameServer(Promo))
		{
			string next = Directory.CreateTempSubdirectory("game").FullName;
			using (ExampleProcess game = FirstRun(server.Port))
			{
				game.Send("seconds 1");
				Assert.True(File.Exists(Path.Combine(game.DataDir, "promo5.png")));
				Assert.Contains("image38 128x128", Block(game.Screen, "container2"));
				Assert.Contains("image83 128x128", Block(game.Screen, "container2"));
				// a tap on slot 0 (image38) opens the picture's store link
				Assert.Contains("opened market://details?id=promo5", game.Send("tap image38"));
				Assert.Contains("market://details?id=promo5", File.ReadAllText(Path.Combine(game.DataDir, "ACR.DAT")));
				foreach (string f in Directory.GetFiles(game.DataDir))
					File.Copy(f, Path.Combine(next, Path.GetFileName(f)));
			}
			// the next start asks with the cached version (no new list) and shows the cached pictures, each slot's link on a tap
			using (ExampleProcess game = Game(server.Port, next))
			{
				game.Send("seconds 1");
				// standard error arrives on its own reader: give it a moment
				for (int i = 0; i < 100 && !game.Log.Contains("Load local image"); i++)
					System.Threading.Thread.Sleep(50);
				Assert.Contains("Load local image", game.Log);
				Assert.Contains("opened market://details?id=promo6", game.Send("tap image83"));
				Assert.DoesNotContain("new gp version", game.Log);
			}
		}
	}

	[Fact]
	public void A_wrong_hash_is_refused_and_the_game_shows_its_error()
	{
		string xml = Directory.CreateTempSubdirectory("xml").FullName;
		XDocument doc = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources/xml/BaseValue_S.xml"));
		doc.Root.Elements().First(e => (string)e.Attribute("ID") == "235").SetAttributeValue("Value", "another-secret");
		doc.Save(Path.Combine(xml, "BaseValue_S.xml"));
		using (GameServer server = new GameServer(null, "--xml", xml))
		using (ExampleProcess game = FirstRun(server.Port))
		{
			PostFbInvite(game, "Maverick");
			Assert.Contains("image203", Block(game.Screen, "container19"));
			Assert.DoesNotContain("Maverick", server.State);
			game.Send("tap image188");
			game.Send("tap button134");
			game.Send("tap button135");
			game.Send("seconds 1");
			Assert.Contains("label216 Backup failed", Block(game.Screen, "container37"));
		}
		Directory.Delete(xml, true);
	}

	// A copy of the game's data folder with GV_I values changed, as a restart with a changed save.
	[Fact]
	public void After_a_race_with_kills_the_name_posts_the_score_and_the_menu_goes_on_to_the_tracks()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess game = FirstRun(server.Port))
		{
			foreach (string w in new[] { "button98", "button12", "button16", "button29" })
				game.Send("tap " + w);
			game.Send("seconds 40");
			// the race end saved its kills (GV_I[49]); the results' menu button returns to the menu's rank-submit popup
			int kills = new Saved(game).GV(49);
			Assert.NotEqual(0, kills);
			int total = new Saved(game).GV(18) + kills;
			game.Send("tap button3");
			game.Send("seconds 8");
			Assert.NotEmpty(Block(game.Screen, "container19"));
			game.Send("type textfield1 ab");
			game.Send("tap button41");
			game.Send("seconds 1");
			Assert.NotEmpty(Block(game.Screen, "container19"));
			Assert.DoesNotContain("\"Name\"", server.State);
			game.Send("type textfield1 Maverick");
			game.Send("tap button41");
			game.Send("seconds 2");
			Assert.Contains("\"Name\": \"Maverick\"", server.State);
			Assert.Contains("\"Total\": " + total, server.State);
			// done1_<UID>: the server's UID is kept
			Assert.Equal(1, new Saved(game).GV(25));
			Assert.Empty(Block(game.Screen, "container19"));
			Assert.NotEmpty(Block(game.Screen, "container11"));
		}
	}
}
