/*
 * Drives the game as a separate process from xUnit facts: each test walks the menu to a track,
 * sends tap, touch, untouch, frames and seconds commands, and reads the screen text that a command
 * returns. The helpers turn that text into widget values. Text finds a widget's line in a
 * container, Number parses its leading integer, Shown steps single frames until a blinking label
 * appears, and Gui gathers the OnGUI lines. Fight starts from a fresh process. Equipped first runs
 * a short session, copies its XML_DB.xml into a sibling directory, edits the copy and starts a
 * second process there. The tests check HUD, result and menu values, and some read the save back
 * through Saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using static Shared;

// The track scenes from the menu's fight: the first track (one lap, four jets) in each mode, with the player's taps and
// touches. Touches are in screen pixels from the bottom left: boost (1200,100), gun (1070,100), missile (1200,230),
// mine (1070,230), brake (350,90).
public class RaceTests
{
	// The text a widget shows in a container ("" when it shows none), or null when it is not on screen.
	static string Text(string screen, string container, string widget)
	{
		// Line takes the widget before the container. A null result means the widget has no line
		// in that container's output, and the callers treat that as not on screen.
		string line = Line(screen, widget, container);
		// The returned line is taken to begin with the widget's name, which is cut off by length
		// rather than searched for. What follows, trimmed, is the shown text, and it is empty when
		// nothing follows the name.
		return line == null ? null : line.Substring(widget.Length).Trim();
	}

	// A label that blinks (the armour, after a hit): the frames run on until it shows.
	static string Shown(ExampleProcess game, string container, string widget)
	{
		// At most six single frames are stepped, and the loop stops as soon as the widget appears.
		// If it never appears, the final read returns null, so the caller's assertion fails
		// instead of the loop running on.
		for (int i = 0; i < 6 && Text(game.Screen, container, widget) == null; i++)
			game.Send("frames 1");
		return Text(game.Screen, container, widget);
	}

	// The labels that OnGUI drew (a hit jet's armour over it).
	static IEnumerable<string> Gui(string screen)
	{
		// A line is kept only when "gui " starts it at column zero. Trimming then removes trailing
		// whitespace, so entries compare as plain "gui Armor: 145".
		return screen.Split('\n').Where(l => l.StartsWith("gui ")).Select(l => l.Trim());
	}

	static int Number(string screen, string container, string widget)
	{
		// Asserting first fails with the whole screen in the message, rather than with a
		// NullReferenceException from the parse below.
		Assert.True(Text(screen, container, widget) != null, widget + " not in " + container + ":\n" + screen);
		// Only the first space-separated token is parsed, so "300 km/h" gives 300 and "1  /  1"
		// gives 1. A non-numeric first token throws FormatException.
		return int.Parse(Text(screen, container, widget).Split(' ')[0]);
	}

	// The menu's way to the first track: daily bonus, fight, the mode (button12 race, 13 survival, 14 chase), track, go;
	// environment: the device's (LC_ALL, its locale).
	static ExampleProcess Fight(string mode, IDictionary<string, string> environment = null)
	{
		// Every call starts its own process, which the caller owns and disposes, as each test does
		// with using.
		ExampleProcess game = new ExampleProcess(environment: environment);
		// The taps go one command each in this order, with the mode's button between the fight
		// steps and the track steps. The process is returned on the screen after the last tap.
		foreach (string w in new[] { "image43", "button61", "button87", "button98", mode, "button16", "button29" })
			game.Send("tap " + w);
		return game;
	}

	// A second start on the first one's save, changed (as Edit takes it: "6=2", "car0.nWD_L_Launcher=3", "track15.nLock=0").
	static ExampleProcess Equipped(string mode, params string[] changes)
	{
		string dir;
		// The first process gets a new temporary directory, so its save cannot collide with other
		// tests. The copy below runs while it is still open, so the save must be on disk after
		// these three taps.
		using (ExampleProcess first = new ExampleProcess(Directory.CreateTempSubdirectory("game").FullName))
		{
			foreach (string w in new[] { "image43", "button61", "button87" })
				first.Send("tap " + w);
			// The target is the first directory's path with "2" appended, which makes it a sibling
			// rather than a subdirectory. File.Copy throws if XML_DB.xml is already there.
			dir = first.DataDir + "2";
			Directory.CreateDirectory(dir);
			File.Copy(Path.Combine(first.DataDir, "XML_DB.xml"), Path.Combine(dir, "XML_DB.xml"));
		}
		// All changes are joined into one space-separated argument, so a single Edit applies them
		// together before the second process reads the file.
		Edit(dir, string.Join(" ", changes));
		ExampleProcess game = new ExampleProcess(dir);
		// The second start continues with the taps that Fight sends after its first three.
		foreach (string w in new[] { "button98", mode, "button16", "button29" })
			game.Send("tap " + w);
		return game;
	}

	/// <summary>
	/// The touch is held for two frames before release, so the game sees it during play. The screen
	/// returned is the one after release.
	/// </summary>
	static string Touch(ExampleProcess game, string at)
	{
		game.Send("touch " + at);
		game.Send("frames 2");
		return game.Send("untouch");
	}

	// Past the countdown, three boosts three seconds apart; the screen after the last.
	static string BoostThrice(ExampleProcess game)
	{
		// Four seconds clear the three-second countdown. The boosts land at about 4, 7 and 10
		// seconds, and each spends one nitro, which the callers count.
		game.Send("seconds 4");
		Touch(game, "1200 100");
		game.Send("seconds 3");
		Touch(game, "1200 100");
		game.Send("seconds 3");
		return Touch(game, "1200 100");
	}

	[Fact]
	public void Fight_builds_the_grid_counts_down_fills_the_hud_and_flies_to_the_results()
	{
		using (ExampleProcess game = Fight("button12"))
		{
			string s = game.Screen;
			Assert.Equal("Track : 1", Text(s, "container1", "label62"));
			Assert.Equal("100", Text(s, "container1", "label64"));
			Assert.Equal("map_0", Text(s, "container1", "image4"));
			Assert.Equal("4", Text(s, "container1", "label2"));
			// Each "seconds 1" returns the screen after that second, so the three countdown images
			// are read at one, two and three seconds.
			Assert.Equal("CoutDown_3", Text(game.Send("seconds 1"), "container1", "image11"));
			Assert.Equal("CoutDown_2", Text(game.Send("seconds 1"), "container1", "image11"));
			Assert.Equal("CoutDown_1", Text(game.Send("seconds 1"), "container1", "image11"));
			// Two more seconds reach five. The countdown image is gone and the HUD shows lap,
			// clock, speed and place, and the pattern allows one to three seconds of race time.
			s = game.Send("seconds 2");
			Assert.Null(Text(s, "container1", "image11"));
			Assert.Equal("1  /  1", Text(s, "container1", "label1"));
			Assert.Matches("^0:0[1-3]:[0-9]{2}$", Text(s, "container1", "label3"));
			Assert.Equal("300 km/h", Text(s, "container1", "label4"));
			Assert.InRange(Number(s, "container1", "label2"), 1, 4);
			// flown through without a touch: third, the third prize, and the next track unlocked
			s = game.Send("seconds 15");
			Assert.Empty(Block(s, "container1"));
			Assert.Equal("Race", Text(s, "container2", "label28"));
			Assert.Equal("rank_3", Text(s, "container2", "image28"));
			Assert.Equal("over_ui_good_ENG", Text(s, "container2", "image27"));
			Assert.Equal("100", Text(s, "container2", "label8"));
			Assert.NotNull(Text(s, "container2", "label22"));
			// the result camera (view 3) is on, and saved
			Assert.Equal(3, new Saved(game).GV(11));
		}
	}

	[Fact]
	public void Pause_freezes_the_race_resume_goes_on_restart_counts_down_again_and_quit_returns_to_the_menu()
	{
		using (ExampleProcess game = Fight("button12"))
		{
			game.Send("seconds 6");
			// Six seconds in, image5 pauses the race and opens container3.
			string s = game.Send("tap image5");
			Assert.Equal("Race", Text(s, "container3", "label29"));
			string time = Text(s, "container1", "label3");
			// While paused, two seconds leave the race clock unchanged.
			Assert.Equal(time, Text(game.Send("seconds 2"), "container1", "label3"));
			s = game.Send("tap button6");
			Assert.Empty(Block(s, "container3"));
			Assert.NotEqual(time, Text(game.Send("seconds 1"), "container1", "label3"));
			game.Send("tap image5");
			// Pause and then button14 restarts, so one second later the clock is back at zero and
			// the countdown shows 3 again.
			game.Send("tap button14");
			s = game.Send("seconds 1");
			Assert.Equal("CoutDown_3", Text(s, "container1", "image11"));
			Assert.Equal("0:00:00", Text(s, "container1", "label3"));
			game.Send("tap image5");
			game.Send("tap button15");
			s = game.Send("seconds 3");
			// Pause and then button15 quits. Three seconds later the track label is gone and the
			// menu's money reads ¤0, since nothing was won.
			Assert.Empty(Block(s, "container1").Where(l => l.Contains("label62")));
			Assert.Equal("¤0", Text(s, "container2", "label55"));
		}
	}

	[Fact]
	public void On_a_German_device_a_boost_adds_the_turbo_factor_read_from_the_engine_data()
	{
		using (ExampleProcess game = Fight("button12", new Dictionary<string, string> { ["LC_ALL"] = "de_DE.UTF-8" }))
		{
			game.Send("seconds 4");
			Touch(game, "1200 100");
			// the turbo's 1.3 (as in C.UTF-8): 300 km/h boosted to about 380, not its comma-decimal reading 13 (over 1000)
			Assert.InRange(Number(game.Send("seconds 1"), "container1", "label4"), 340, 400);
		}
	}

	[Fact]
	public void Boosting_to_first_place_pays_the_first_prize_unlocks_the_next_track_and_the_menu_shows_the_money()
	{
		using (ExampleProcess game = Fight("button12"))
		{
			int nitro = Number(game.Screen, "container1", "button10");
			// BoostThrice spends three nitros, so the counter drops by exactly three.
			Assert.Equal(nitro - 3, Number(BoostThrice(game), "container1", "button10"));
			// Four more seconds after the last boost finish the lap.
			string s = game.Send("seconds 4");
			Assert.Empty(Block(s, "container1"));
			Assert.Equal("rank_1", Text(s, "container2", "image28"));
			Assert.Equal("1", Text(s, "container2", "label6"));
			Assert.Equal("500", Text(s, "container2", "label8"));
			Assert.NotNull(Text(s, "container2", "label22"));
			// button5 on the results opens track 2. Its nitro counter shows that the spent boosts
			// stay spent.
			s = game.Send("tap button5");
			Assert.Equal("Track : 2", Text(s, "container1", "label62"));
			Assert.Equal(nitro - 3, Number(s, "container1", "button10"));
			game.Send("tap image5");
			game.Send("tap button15");
			// After quitting through the pause menu, the menu money shows the 500 prize.
			Assert.Equal("¤500", Text(game.Send("seconds 3"), "container2", "label55"));
		}
	}

	[Fact]
	public void Braking_to_last_place_pays_nothing_and_next_finds_the_track_locked()
	{
		using (ExampleProcess game = Fight("button12"))
		{
			game.Send("seconds 4");
			// The brake is held through the whole lap and only released after the results are
			// checked.
			game.Send("touch 350 90");
			Assert.True(Number(game.Send("seconds 1"), "container1", "label4") < 250);
			string s = game.Send("seconds 60");
			Assert.Equal("over_ui_failure_ENG", Text(s, "container2", "image27"));
			Assert.Null(Text(s, "container2", "image28"));
			Assert.Equal("4", Text(s, "container2", "label6"));
			Assert.Null(Text(s, "container2", "label22"));
			game.Send("untouch");
			// With the next track locked, button5 brings up no track HUD.
			s = game.Send("tap button5");
			Assert.Empty(Block(s, "container1").Where(l => l.Contains("label62")));
			Assert.Equal("¤0", Text(game.Send("seconds 3"), "container2", "label55"));
		}
	}

	[Fact]
	public void Survival_reaches_the_distance_with_armour_left_and_pays()
	{
		using (ExampleProcess game = Fight("button13"))
		{
			// label2 shows the distance covered out of 2000.
			Assert.Equal("0 / 2000", Text(game.Screen, "container1", "label2"));
			string s = game.Send("seconds 5");
			Assert.EndsWith(" / 2000", Text(s, "container1", "label2"));
			Assert.NotEqual("0 / 2000", Text(s, "container1", "label2"));
			// Ten seconds in total reach the distance.
			s = game.Send("seconds 5");
			Assert.Equal("Survival", Text(s, "container2", "label28"));
			Assert.Equal("over_ui_good_ENG", Text(s, "container2", "image27"));
			Assert.Equal("300", Text(s, "container2", "label8"));
			// On a winning run the best time equals this run's time.
			Assert.Equal(Text(s, "container2", "label6"), Text(s, "container2", "label5"));
			game.Send("tap button3");
			Assert.Equal("¤300", Text(game.Send("seconds 3"), "container2", "label55"));
		}
	}

	[Fact]
	public void Survival_ends_when_a_dive_takes_the_armour_pays_nothing_and_keeps_no_best_time()
	{
		using (ExampleProcess game = Fight("button13"))
		{
			game.Send("seconds 4");
			// The touch on the pad's upper part is held for 40 frames, as in the crash test below.
			game.Send("touch 160 270");
			game.Send("frames 40");
			game.Send("untouch");
			string s = game.Send("seconds 1");
			// the crash takes all the armour, which ends the run short of the distance: its time is no best
			Assert.Equal("over_ui_failure_ENG", Text(s, "container2", "image27"));
			Assert.NotEqual("0:00:00", Text(s, "container2", "label6"));
			Assert.Equal("0:00:00", Text(s, "container2", "label5"));
			game.Send("tap button3");
			Assert.Equal("¤0", Text(game.Send("seconds 3"), "container2", "label55"));
			// A zero nScore2 on the save's first track shows that the failed run stored no score.
			Assert.Equal(0, new Saved(game).Track(0, "nScore2"));
		}
	}

	[Fact]
	public void Chase_wins_on_a_lead_and_pays()
	{
		using (ExampleProcess game = Fight("button14"))
		{
			Assert.Equal("0 / 400M", Text(game.Screen, "container1", "label2"));
			// The lap label shows six laps in chase mode.
			Assert.Equal("1  /  6", Text(game.Send("seconds 1"), "container1", "label1"));
			// Three boosts give the lead the win needs.
			BoostThrice(game);
			string s = game.Send("seconds 5");
			Assert.Equal("Chase", Text(s, "container2", "label28"));
			Assert.Equal("400", Text(s, "container2", "label8"));
			Assert.Equal("over_ui_good_ENG", Text(s, "container2", "image27"));
			game.Send("tap button3");
			Assert.Equal("¤400", Text(game.Send("seconds 3"), "container2", "label55"));
		}
	}

	[Fact]
	public void A_chase_without_the_lead_counts_its_six_laps_pays_nothing_and_keeps_no_best_time()
	{
		using (ExampleProcess game = Fight("button14"))
		{
			// Eighteen untouched seconds reach lap 2 of 6. A leading minus on label2 shows the
			// player is behind.
			string s = game.Send("seconds 18");
			Assert.Equal("2  /  6", Text(s, "container1", "label1"));
			Assert.StartsWith("-", Text(s, "container1", "label2"));
			// Eighty-five more seconds end the sixth lap without the lead.
			s = game.Send("seconds 85");
			Assert.Equal("over_ui_failure_ENG", Text(s, "container2", "image27"));
			Assert.Equal("0", Text(s, "container2", "label8"));
			Assert.Equal("0:00:00", Text(s, "container2", "label5"));
			game.Send("tap button3");
			Assert.Equal("¤0", Text(game.Send("seconds 3"), "container2", "label55"));
			Assert.Equal(0, new Saved(game).Track(0, "nScore3"));
		}
	}

	[Fact]
	public void Gun_missile_and_mine_spend_one_each_and_an_empty_kind_opens_the_shop()
	{
		using (ExampleProcess game = Fight("button12"))
		{
			string s = game.Send("seconds 4");
			int gun = Number(s, "container1", "button11"), missile = Number(s, "container1", "button12"), mine = Number(s, "container1", "button13");
			// button23 is read as a second gun counter and is expected to drop by one as well.
			int gunS = Number(s, "container1", "button23");
			Touch(game, "1070 100");
			Touch(game, "1200 230");
			Touch(game, "1070 230");
			// Three touches fire one gun round, one missile and one mine. The tap on button23
			// returns the screen they are checked on.
			s = game.Send("tap button23");
			Assert.Equal(gun - 1, Number(s, "container1", "button11"));
			Assert.Equal(missile - 1, Number(s, "container1", "button12"));
			Assert.Equal(mine - 1, Number(s, "container1", "button13"));
			Assert.Equal(gunS - 1, Number(s, "container1", "button23"));
			// The anti-missile counter button26 is empty, so tapping it opens the shop,
			// container7.
			Assert.Equal("0", Text(s, "container1", "button26"));
			Assert.NotEmpty(Block(game.Send("tap button26"), "container7"));
			// With the shop open, ten frames and then a second leave the race clock unchanged.
			s = game.Send("frames 10");
			string time = Text(s, "container1", "label3");
			Assert.Equal(time, Text(game.Send("seconds 1"), "container1", "label3"));
			game.Send("tap button19");
			// button19 leaves the shop and button6 resumes. The pause container is empty again
			// afterward.
			s = game.Send("tap button6");
			Assert.Empty(Block(s, "container3"));
			// Gun rounds are saved as they are fired, so a restart keeps them spent.
			game.Send("tap image5");
			game.Send("tap button14");
			// After a restart the gun counter is still one lower.
			Assert.Equal(gun - 1, Number(game.Send("seconds 1"), "container1", "button11"));
		}
	}

	[Fact]
	public void Front_gun_rounds_hit_the_jets_ahead_and_each_takes_5_of_their_armour()
	{
		using (ExampleProcess game = Fight("button12"))
		{
			game.Send("seconds 4");
			// JetAI draws a hit jet's armour over it for 2 s: first the one ahead on the player's line (150), then the next (120)
			List<string> shown = new List<string>();
			// Four shots are fired, and each is followed by 20 frames whose OnGUI labels are
			// gathered.
			for (int i = 0; i < 4; i++)
			{
				Touch(game, "1070 100");
				shown.AddRange(Gui(game.Send("frames 20")));
			}
			// Distinct keeps first-seen order: 150 less 5 is 145, less 5 again is 140, and then
			// the next jet's 120 less 5 is 115.
			Assert.Equal(new[] { "gui Armor: 145", "gui Armor: 140", "gui Armor: 115" }, shown.Distinct().Take(3));
		}
	}

	[Fact]
	public void Mines_dropped_on_the_line_of_the_jet_behind_take_50_each_and_the_second_brings_it_down()
	{
		using (ExampleProcess game = Fight("button12"))
		{
			// seen through the rear view: the slowest jet (100) keeps the line three to the left, which the pad's left edge reaches
			game.Send("seconds 6");
			// image44 switches to a rear view before steering.
			game.Send("tap image44");
			// The touch on the pad's left edge is held for 18 frames to move onto the slower jet's
			// line.
			game.Send("touch 50 160");
			game.Send("frames 18");
			game.Send("untouch");
			game.Send("seconds 1");
			List<string> shown = new List<string>();
			// Three mine drops are followed by twenty steps of five frames, with every OnGUI label
			// gathered.
			foreach (string c in new[] { "touch 1070 230", "untouch", "touch 1070 230", "untouch", "touch 1070 230", "untouch" }.Concat(Enumerable.Repeat("frames 5", 20)))
				shown.AddRange(Gui(game.Send(c)));
			// 100 less 50 is 50, and 50 less 50 is 0. Distinct allows no other label value.
			Assert.Equal(new[] { "gui Armor: 50", "gui Armor: 0" }, shown.Distinct());
		}
	}

	[Fact]
	public void Steering_onto_the_pickups_boosts_takes_and_gives_back_armour_and_adds_an_item()
	{
		using (ExampleProcess game = Fight("button12"))
		{
			string s = game.Send("seconds 4");
			string[] items = { "button10", "button12", "button13", "button26" };
			// The four counters are summed, and the gun rounds are kept apart because they are
			// counted differently below.
			int nitro = Number(s, "container1", "button10"), sum = items.Sum(w => Number(s, "container1", w)), gun = Number(s, "container1", "button11");
			// the pad's right edge steers onto the line of the pickups
			game.Send("touch 270 160");
			game.Send("frames 28");
			game.Send("untouch");
			s = game.Send("seconds 1");
			// Speed is above 330 while the nitro count is unchanged, so the boost came from a
			// pickup.
			Assert.True(Number(s, "container1", "label4") > 330);
			Assert.Equal(nitro, Number(s, "container1", "button10"));
			game.Send("seconds 0.5");
			// The damage pickup lowers armour to 80, and the repair pickup brings it back to 100.
			Assert.Equal("80", Shown(game, "container1", "label64"));
			game.Send("seconds 1.5");
			Assert.Equal("100", Shown(game, "container1", "label64"));
			s = game.Send("seconds 2");
			// Integer division counts gun rounds in tens. For example, gun up by 10 with the other
			// four unchanged gives 0 + 10/10 = 1, one item.
			Assert.Equal(1, items.Sum(w => Number(s, "container1", w)) - sum + (Number(s, "container1", "button11") - gun) / 10);
		}
	}

	[Fact]
	public void Diving_into_the_ground_crashes_and_the_jet_comes_back_with_full_armour()
	{
		using (ExampleProcess game = Fight("button12"))
		{
			game.Send("seconds 4");
			// the pad's upper part dives
			game.Send("touch 160 270");
			game.Send("frames 40");
			game.Send("untouch");
			// The crash leaves the armour label at 0.
			Assert.Equal("0", Shown(game, "container1", "label64"));
			game.Send("seconds 4");
			Assert.Equal("100", Shown(game, "container1", "label64"));
			// After the jet returns, speed is back above 250.
			Assert.True(Number(game.Screen, "container1", "label4") > 250);
		}
	}

	[Fact]
	public void View_buttons_cycle_the_cameras_and_the_flying_mode_is_kept()
	{
		using (ExampleProcess game = Fight("button12"))
		{
			game.Send("seconds 4");
			// Each tap on image3 moves the front view on, and image44 does the same for the rear
			// view.
			Assert.Equal("view_front_1", Text(game.Send("tap image3"), "container1", "image3"));
			Assert.Equal("view_front_2", Text(game.Send("tap image3"), "container1", "image3"));
			Assert.Equal("view_rear_2", Text(game.Send("tap image44"), "container1", "image44"));
			Assert.Equal("view_rear_3", Text(game.Send("tap image44"), "container1", "image44"));
			// image29 switches to manual flying, and the pause menu's button31 mirrors and toggles
			// that mode.
			Assert.Equal("control_manual", Text(game.Send("tap image29"), "container1", "image29"));
			string s = game.Send("tap image5");
			Assert.Equal("Manual", Text(s, "container3", "button31"));
			Assert.Equal("Auto", Text(game.Send("tap button31"), "container3", "button31"));
			Assert.Equal("Manual", Text(game.Send("tap button31"), "container3", "button31"));
			// After a restart the manual mode is kept and the front view image reads view_front_3.
			game.Send("tap button14");
			s = game.Send("seconds 1");
			Assert.Equal("control_manual", Text(s, "container1", "image29"));
			Assert.Equal("view_front_3", Text(s, "container1", "image3"));
		}
	}

	[Fact]
	public void Missiles_bring_down_a_jet_ahead_at_its_armour_and_retry_races_again_with_them_spent()
	{
		using (ExampleProcess game = Fight("button12"))
		{
			int missile = Number(game.Send("seconds 4"), "container1", "button12");
			// SRAM_G homes on the jets ahead: 40 a hit, so the third brings down the one with 120 (unflown, third place)
			for (int i = 0; i < 6; i++)
			{
				// Six missiles are fired 0.7 seconds apart.
				Touch(game, "1200 230");
				game.Send("seconds 0.7");
			}
			string s = game.Send("seconds 8");
			// Bringing down the jet ahead raises the finish to second place.
			Assert.Equal("rank_2", Text(s, "container2", "image28"));
			// button4 on the results retries. The countdown and a zero clock show a new race, and
			// the six missiles stay spent.
			game.Send("tap button4");
			s = game.Send("seconds 1");
			Assert.Equal("CoutDown_3", Text(s, "container1", "image11"));
			Assert.Equal("0:00:00", Text(s, "container1", "label3"));
			Assert.Equal(missile - 6, Number(s, "container1", "button12"));
		}
	}

	[Fact]
	public void The_top_launcher_adds_the_anti_missile_below_track_16_and_each_kind_fires_one()
	{
		using (ExampleProcess game = Equipped("button12", "6=2", "8=2", "car0.nWD_L_Launcher=3"))
		{
			string s = game.Send("seconds 4");
			// After the edits, button28 shows 2 and button24, button25 and button27 are absent.
			Assert.Equal("2", Text(s, "container1", "button28"));
			Assert.Null(Text(s, "container1", "button24"));
			Assert.Null(Text(s, "container1", "button25"));
			Assert.Null(Text(s, "container1", "button27"));
			game.Send("tap button26");
			// One shot each from button26 and button28 leaves both counters at 1.
			s = game.Send("tap button28");
			Assert.Equal("1", Text(s, "container1", "button26"));
			Assert.Equal("1", Text(s, "container1", "button28"));
		}
	}

	[Fact]
	public void On_track_16_the_jet_ahead_drops_a_helicopter_that_flies_back_and_shoots_the_player_down()
	{
		using (ExampleProcess game = Equipped("button14", "51=15", "track15.nLock=0"))
		{
			Assert.Equal("Track : 16", Text(game.Screen, "container1", "label62"));
			// Forty-three seconds in, the armour is still full.
			Assert.Equal("100", Text(game.Send("seconds 43"), "container1", "label64"));
			// its rounds take 30 each, until the jet goes down (the blinking label shows 40 of 100, 70, 40, 10); then it comes back
			List<string> shown = new List<string> { "100" };
			// The loop steps up to 300 single frames and records each new armour value, skipping
			// frames where the label is off, until it reads "0".
			for (int i = 0; i < 300 && shown.Last() != "0"; i++)
			{
				string a = Text(game.Send("frames 1"), "container1", "label64");
				if (a != null && a != shown.Last())
					shown.Add(a);
			}
			Assert.Equal("100 40 0", string.Join(" ", shown));
			game.Send("seconds 8");
			// Eight seconds after going down, the jet is back with full armour.
			Assert.Equal("100", Shown(game, "container1", "label64"));
		}
	}
}
