/*
 * Runs the example game as a child process and checks its ads, in-app purchases and Facebook
 * features through the console commands tap, type, away, banner and seconds. Each test reads the
 * result from blocks of the screen text, from the saved XML_DB.xml through Saved, from the
 * GameServer's state.json, or from the game's fb_wall.txt. Start builds the child's environment:
 * an http_proxy when a server port is given, the Photon address, and the startup hook with its
 * switches. StartupHook runs inside the child only when Start puts Tests.dll in
 * DOTNET_STARTUP_HOOKS, so it sets the SmartIAP switches before the game's own code reads them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static Shared;

// Loaded into the example's process (DOTNET_STARTUP_HOOKS=Tests.dll) by the purchase tests only: sets the billing
// stand-in's test switches before the program starts, from SMARTIAP_TEST ("paid", "nobilling", "order=X", "receipt=Y").
internal class StartupHook
{
	/// <summary>
	/// The .NET runtime calls this public static Initialize of each assembly named in
	/// DOTNET_STARTUP_HOOKS before the program's Main runs.
	/// </summary>
	public static void Initialize()
	{
		// An unset variable becomes an empty string, which yields no entries, and empty pieces
		// between semicolons are dropped. For example, "paid;order=X-1" sets TestPaid and
		// TestOrderId "X-1".
		foreach (string s in (Environment.GetEnvironmentVariable("SMARTIAP_TEST") ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries))
		{
			// paid and nobilling must match exactly, and any entry that matches no switch is
			// ignored. Substring(6) and Substring(8) cut off "order=" and "receipt=", and
			// everything after the first '=' is kept.
			if (s == "paid") SmartIAP.TestPaid = true;
			else if (s == "nobilling") SmartIAP.TestNoBilling = true;
			else if (s.StartsWith("order=")) SmartIAP.TestOrderId = s.Substring(6);
			else if (s.StartsWith("receipt=")) SmartIAP.TestReceiptResponse = s.Substring(8);
		}
	}
}

// Ads, in-app purchases and Facebook through their stand-ins, each from the program's start.
public class ServicesTests
{
	/// <summary>
	/// Loads the file again on every call and returns the Value attribute of the element whose ID
	/// matches. First throws if no element has that ID.
	/// </summary>
	static string S(int id) => (string)XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources/xml/BaseValue_S.xml")).Root.Elements()
		.First(e => (string)e.Attribute("ID") == id.ToString()).Attribute("Value");

	/// <summary>
	/// Returns the raw text, so callers parse it themselves, as in int.Parse(I(13)).
	/// </summary>
	static string I(int id) => (string)XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources/xml/BaseValue_I.xml")).Root.Elements()
		.First(e => (string)e.Attribute("ID") == id.ToString()).Attribute("Value");

	// First run to the hub. billing: the billing stand-in's test switches, set by the StartupHook above; port, photon: the stand-in server.
	static ExampleProcess Start(string billing = null, int port = 0, int photon = 0)
	{
		// With the default port 0 the child gets no http_proxy, so tests without a server run with
		// no game server.
		Dictionary<string, string> env = port > 0 ? ServerTests.Proxy(port) : new Dictionary<string, string>();
		if (photon > 0)
			env["PHOTON_SERVER"] = "127.0.0.1:" + photon;
		if (billing != null)
		{
			// The hook assembly is this test assembly, so StartupHook.Initialize above runs in the
			// game's process.
			env["DOTNET_STARTUP_HOOKS"] = Path.Combine(AppContext.BaseDirectory, "Tests.dll");
			env["SMARTIAP_TEST"] = billing;
		}
		ExampleProcess game = new ExampleProcess(null, env);
		// These are the same first-run taps as ServerTests.FirstRun (language flag, then the daily
		// reward), but with this method's environment.
		foreach (string w in new[] { "image43", "button61", "button87" })
			game.Send("tap " + w);
		return game;
	}

	// The shop's coin packs; button39 buys the smallest (S[124], BaseValue_I[5] = 1000 coins).
	static string[] BuySmallestPack(ExampleProcess game)
	{
		game.Send("tap button4");
		// The pack list is taken from the reply to opening the packs, before any purchase changes
		// the screen.
		string[] packs = Block(game.Send("tap button34"), "container21");
		game.Send("tap button39");
		// One second lets the purchase result arrive before callers read the screen or the save.
		game.Send("seconds 1");
		return packs;
	}

	[Fact]
	public void A_paid_coin_pack_credits_its_coins_raises_the_totals_and_is_posted()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess game = Start("paid", server.Port))
		{
			// bought from the ranking board's coins button: the board's balance lines show the new coins
			foreach (string w in new[] { "button6", "button43", "button39" })
				game.Send("tap " + w);
			game.Send("seconds 1");
			Assert.Contains("label19 ¤1,000 / ADc: 0 / FBs: 0", game.Screen);
			Assert.Contains("label46 Balance   ADc: 0   FBs: 0   Coins: ¤1,000   Balance", game.Screen);
			string[] popup = Block(game.Screen, "container19");
			Assert.Contains("label53 0", popup);
			Assert.Contains("label54 1000", popup);
			// A single Saved snapshot is read: coins GV_I[0] and the values at 19 and 26 are all
			// 1000 after one smallest pack.
			Assert.Equal(new[] { 1000, 1000, 1000 }, new[] { 0, 19, 26 }.Select(new Saved(game).GV));
			Assert.Contains("\"ProductID\": \"" + S(124) + "\"", server.State);
			// Only the start of the order ID is checked, so this passes for any ID that begins
			// with the S[241] prefix.
			Assert.Contains("\"OrderID\": \"" + S(241), server.State);
		}
	}

	[Fact]
	public void An_unpaid_purchase_credits_nothing_and_the_coin_packs_come_back()
	{
		// No billing switches are passed and no hook is loaded, so the purchase goes unpaid.
		using (ExampleProcess game = Start())
		{
			BuySmallestPack(game);
			Assert.Contains("button39 Coins Pack 1", Block(game.Screen, "container21"));
			Assert.Empty(Block(game.Screen, "container19"));
			Assert.Contains("label12 ¤0 / ADc: 0 / FBs: 0", game.Screen);
			// button40 leaves the pack list, and container9 with its packs button comes back.
			game.Send("tap button40");
			Assert.Contains("button34", Block(game.Screen, "container9"));
		}
	}

	[Fact]
	public void Without_billing_support_the_coin_packs_are_passive_with_the_notice()
	{
		using (ExampleProcess game = Start("nobilling"))
		{
			string[] packs = BuySmallestPack(game);
			Assert.Contains("button39 Coins Pack 1 (passive)", packs);
			// The notice is a label125 line inside the pack block, whatever its text.
			Assert.Contains(packs, l => l.StartsWith("label125"));
			Assert.Equal(0, new Saved(game).GV(19));
		}
	}

	// Google: the receipt server's answer credits with the verify code S[240]; a rejected code (S[242]) credits nothing.
	[Fact]
	public void The_receipt_answer_credits_only_with_the_verify_code()
	{
		// Each case starts its own game with a paid order X-1 whose receipt answer is the given
		// code. For example, S(240) gives 1000 coins and S(242) gives 0.
		foreach ((string answer, int coins) in new[] { (S(240), 1000), (S(242), 0) })
			using (ExampleProcess game = Start("paid;order=X-1;receipt=" + answer))
			{
				BuySmallestPack(game);
				Assert.Equal(coins, new Saved(game).GV(19));
			}
	}

	// Google, receipt post failed: the order is posted to the game's server; only an order ID with the prefix S[241] credits.
	[Fact]
	public void A_failed_receipt_post_posts_the_order_and_credits_only_the_store_order_prefix()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess game = Start("paid;order=X-2", server.Port))
		{
			BuySmallestPack(game);
			// The order is posted as is, and X-2 credits nothing and opens no popup.
			Assert.Contains("\"OrderID\": \"X-2\"", server.State);
			Assert.Equal(0, new Saved(game).GV(19));
			Assert.Empty(Block(game.Screen, "container19"));
		}
	}

	[Fact]
	public void Free_coins_come_after_an_ad_click_away_10_s_a_sooner_return_asks_to_retry_then_the_cooldown_runs()
	{
		using (ExampleProcess game = Start())
		{
			game.Send("tap button70");
			game.Send("tap button83");
			// One second away is under the 10 s threshold, so the next return refuses the reward.
			game.Send("away 1");
			game.Send("tap button71");
			Assert.Contains("label126 Back too soon: no reward", Block(game.Screen, "container27"));
			Assert.Contains("label55 ¤0", game.Screen);
			// 10.2 seconds is just past the threshold.
			game.Send("away 10.2");
			game.Send("tap button71");
			Assert.Contains("label126 Reward received", Block(game.Screen, "container27"));
			Assert.Contains("label129 ¤500 / ADc: 5 / FBs: 0", Block(game.Screen, "container29 (passive)"));
			// the cooldown runs on the real clock: 5'0, or 4'5x when a second has passed since the reward
			Assert.Contains(Block(game.Screen, "container29 (passive)"), l => System.Text.RegularExpressions.Regex.IsMatch(l, @"^button83 (5'0|4'5\d) left \(passive\)$"));
			// An ad reward gives 500 coins and 5 to each of GV_I[20], [22] and [27].
			Assert.Equal(new[] { 500, 5, 5, 5 }, new[] { 0, 20, 22, 27 }.Select(new Saved(game).GV));
		}
	}

	[Fact]
	public void A_locked_car_is_unlocked_for_sale_by_an_ad_click()
	{
		using (ExampleProcess game = Start())
		{
			foreach (string w in new[] { "button5", "image143", "image143", "button31" })
				game.Send("tap " + w);
			Assert.Contains("label47 Eagle", game.Screen);
			// Six seconds let the ad load before the click-through.
			game.Send("seconds 6");
			game.Send("away 10.2");
			game.Send("tap button140");
			Assert.Contains("label217 Unlocked", Block(game.Screen, "container38"));
			Assert.Contains("button66 Buy Car ¤15,000 (passive)", Block(game.Screen, "container15 (passive)"));
		}
	}

	// The ad popup's button after the ad has loaded; the click-through keeps the app away for the given seconds.
	static string[] AdClick(ExampleProcess game, string away)
	{
		game.Send("seconds 6");
		game.Send("away " + away);
		// The ad popup is read from the tap's own reply.
		return Block(game.Send("tap button140"), "container38");
	}

	// A return sooner than 10 s unlocks nothing and the next ad counts down.
	[Fact]
	public void A_locked_track_and_a_locked_part_are_unlocked_for_sale_by_an_ad_click()
	{
		using (ExampleProcess game = Start())
		{
			foreach (string w in new[] { "button98", "button12", "image109", "image109", "button17" })
				game.Send("tap " + w);
			Assert.Contains("label20 Race : Track 3  Easy", game.Screen);
			// A 1 s click-through gives an exact three-line block with the countdown label and no
			// unlock.
			Assert.Equal(new[] { "container38", "button141", "label217 Reward (5)" }, AdClick(game, "1"));
			// The track's locked button17 is still shown after the early return.
			Assert.Contains("button17", Block(game.Screen, "container11 (passive)"));
			Assert.Contains("label217 Unlocked", AdClick(game, "10.2"));
			Assert.Contains("button68 Buy Track ¤4,000 (passive)", Block(game.Screen, "container11 (passive)"));
			// button141 closes the ad popup, and the other taps go on to a part whose ad button is
			// button142.
			foreach (string w in new[] { "button141", "button15", "button11", "button5", "button74", "button91", "button101", "button101", "button101", "button101", "button142" })
				game.Send("tap " + w);
			Assert.Contains("button142", Block(game.Screen, "container15 (passive)"));
			Assert.Contains("label217 Unlocked", AdClick(game, "10.2"));
			string[] part = Block(game.Screen, "container15 (passive)");
			Assert.Contains("label153 Level 5 Max Speed 420 km/h", part);
			Assert.Contains("button103 Buy ( ¤4,000 ) (passive)", part);
		}
	}

	[Fact]
	public void A_banner_click_away_10_s_in_the_menu_gives_the_ad_points_and_the_rank_popup()
	{
		using (ExampleProcess game = Start())
		{
			// away sets how long the next click-through keeps the app away, so it comes before
			// banner.
			game.Send("away 1");
			game.Send("banner");
			Assert.Contains("label116 Back too soon: no reward", Block(game.Screen, "container24"));
			// button60 closes the too-soon box before the second try.
			game.Send("tap button60");
			game.Send("away 10.2");
			game.Send("banner");
			Assert.Contains("label67 Ad visit: ADc earned", Block(game.Screen, "container19"));
			// A banner visit adds 1 to each of the three counters that the ad popup raised by 5.
			Assert.Equal(new[] { 1, 1, 1 }, new[] { 20, 22, 27 }.Select(new Saved(game).GV));
		}
	}

	[Fact]
	public void A_banner_click_away_10_s_in_the_lobby_gives_the_ad_points_and_the_name_popup()
	{
		using (ExampleProcess game = Start())
		{
			game.Send("tap button98");
			game.Send("tap button139");
			game.Send("away 1");
			game.Send("banner");
			Assert.NotEmpty(Block(game.Screen, "container13"));
			// button25 closes the refusal in container13.
			game.Send("tap button25");
			game.Send("away 10.2");
			game.Send("banner");
			Assert.Contains("button26", Block(game.Screen, "container14"));
			Assert.Equal(new[] { 1, 1, 1 }, new[] { 20, 22, 27 }.Select(new Saved(game).GV));
		}
	}

	[Fact]
	public void A_facebook_invite_in_the_menu_gives_the_fb_point_and_the_rank_popup_and_the_page_link_opens()
	{
		using (ExampleProcess game = Start())
		{
			game.Send("tap button57");
			Assert.Contains("label67 Facebook: FBs earned", Block(game.Screen, "container19"));
			// The Facebook counters are GV_I[21], [23] and [28].
			Assert.Equal(new[] { 1, 1, 1 }, new[] { 21, 23, 28 }.Select(new Saved(game).GV));
			// image188 closes the popup, and image178 opens the page link, reported as an "opened"
			// line.
			game.Send("tap image188");
			game.Send("tap image178");
			Assert.Contains("opened https://www.facebook.com/ExampleStudioPage", game.Screen);
		}
	}

	static string Wall(ExampleProcess game)
	{
		// The game appends its Facebook posts to this file. Before the first post it does not
		// exist and the result is "", so the regexes then fail.
		string f = Path.Combine(game.DataDir, "fb_wall.txt");
		return File.Exists(f) ? File.ReadAllText(f) : "";
	}

	// A race from the menu: play, the first mode, go, fight; then the race's own screen.
	static void Race(ExampleProcess game)
	{
		foreach (string w in new[] { "button98", "button12", "button16", "button29" })
			game.Send("tap " + w);
	}

	[Fact]
	public void The_race_result_is_captured_previewed_and_posted_the_share_counters_go_up_and_the_profile_picture_shows()
	{
		using (GameServer server = new GameServer())
		using (ExampleProcess game = Start(null, server.Port))
		{
			Race(game);
			// Forty seconds let the race run to its results screen.
			game.Send("seconds 40");
			Assert.Contains("button16 Share", Block(game.Screen, "container2"));
			game.Send("tap button18");
			Assert.Contains("image34 200x200", Block(game.Send("seconds 1"), "container2"));
			game.Send("tap button16");
			// After five seconds the second image shows at 1x1.
			Assert.Contains("image33 1x1", Block(game.Send("seconds 5"), "container2"));
			game.Send("tap button16");
			game.Send("seconds 1");
			// The last wall line is a name ending in _digits, then "image", then the size, each
			// field ended by a tab.
			Assert.Matches(@"_[0-9]+\timage\t1x1\t\n$", Wall(game));
			// Besides the three Facebook counters, GV_I[47] also reaches 1.
			Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { 21, 23, 28, 47 }.Select(new Saved(game).GV));
		}
	}

	// The shop that opens on an empty weapon sells the $1 packs: a paid boost pack adds its size to the jet and the save.
	[Fact]
	public void A_paid_item_pack_in_the_race_adds_its_size_to_the_jet_and_the_save()
	{
		using (ExampleProcess game = Start("paid"))
		{
			Race(game);
			// The jet count is the second word of button10, read once the race has run four
			// seconds.
			int boost = int.Parse(Line(game.Send("seconds 4"), "button10").Split(' ')[1]);
			// button26 showing 0 means an empty weapon, and tapping it opens the shop in
			// container7.
			Assert.Contains("button26 0", Block(game.Screen, "container1"));
			Assert.Contains("container7", Block(game.Send("tap button26"), "container3"));
			game.Send("tap image35");
			Assert.Contains("button30", Block(game.Send("seconds 1"), "container8"));
			int now = int.Parse(Line(game.Screen, "button10").Split(' ')[1]);
			// The jet grows by exactly the pack size BaseValue_I[13].
			Assert.Equal(boost + int.Parse(I(13)), now);
			Assert.Equal(now, new Saved(game).GV(2));
		}
	}

	[Fact]
	public void In_the_lobby_room_the_host_invites_friends_and_shares_the_store_link()
	{
		// server.Photon reads the server's second output line the first time it is used.
		using (GameServer server = new GameServer())
		using (ExampleProcess game = Start(null, server.Port, server.Photon))
		{
			foreach (string c in new[] { "tap button98", "tap button139", "type textfield2 PilotOne", "tap button1" })
				game.Send(c);
			// Until keeps the game's loop running for up to 40 s until the Create Room button
			// appears.
			Until(() => game.Screen.Contains("button4 Create Room\n"), game);
			foreach (string c in new[] { "tap button4", "type textfield5 RoomA", "tap button17" })
				game.Send(c);
			Until(() => game.Screen.Contains("label16 PilotOne"), game);
			game.Send("tap button9");
			// The invite is written as the wall's only line so far, starting with "request".
			Assert.Matches(@"^request\t.+\n$", Wall(game));
			game.Send("tap button28");
			// The store link share is appended after the invite line.
			Assert.Matches(@"\n[0-9_]+\tlink\thttps://play\.google\.com/store/apps/details\?id=[^\t]+\t.+\n$", Wall(game));
			Assert.Contains("label16 PilotOne", game.Screen);
		}
	}
}
