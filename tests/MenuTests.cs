/*
 * Drives the menu of the example game, run as a separate process and controlled by text commands,
 * with one xUnit test per menu job. Game writes a fresh save into a temporary directory, using the
 * GV_I.xml defaults plus a progress string for the test, and then starts the process on that save.
 * Taps, Swipe and game.Send push taps, touches, slider moves and clock steps, and return the
 * screen as text. Line picks one widget's line out of that text, or null when the widget is
 * absent. Saved is then read so each test checks both what was shown and what was stored.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static Shared;

// The menu's jobs from the start, on a saved progress made for each test (coins, locks); the daily reward already
// taken today unless a test says otherwise.
public class MenuTests
{
	static long Now()
	{
		// Whole seconds on the local clock: Ticks counts 100 ns steps, and integer division by
		// TicksPerSecond (10,000,000) drops the fraction. The Help test takes this value modulo
		// 86400 to get the local time of day.
		return DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
	}

	// A save as the game writes it: "12=1" sets GV_I[12], "lg1=5" GV_LG[1], "car1.nLock=0" and "track1.nLock=0" a row.
	static ExampleProcess Game(string progress = "")
	{
		// The defaults come from the copy of GV_I.xml in the test output directory, one element
		// per GV index with its ID and Value attributes.
		XElement table = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources/xml/GV_I.xml")).Root;
		// The array is sized by the largest ID plus one, so any ID the table skips stays 0. For
		// example, a largest ID of 70 gives 71 slots.
		int[] gv = new int[table.Elements().Max(e => (int)e.Attribute("ID")) + 1];
		foreach (XElement e in table.Elements())
			gv[(int)e.Attribute("ID")] = (int)e.Attribute("Value");
		// Each call gets a new temporary directory, so the save of one test never reaches another.
		string dir = Directory.CreateTempSubdirectory("game").FullName;
		// The comma-joined GV values come first, then '@'-separated groups that include Now(), so
		// every save starts stamped with the current second. Lang starts as ENG, which is why the
		// language test first reads "Play".
		new XElement("SAVE", new XAttribute("Data", string.Join(",", gv) + "@0," + Now() + ",0,0@0@0@"),
			new XAttribute("Lang", "ENG")).Save(Path.Combine(dir, "XML_DB.xml"));
		// Edit applies the progress to the written save before the process is created, so the
		// first screen already reflects it. For example, "0=3000" starts GV 0, the coin count in
		// these tests, at 3000.
		Edit(dir, progress);
		return new ExampleProcess(dir);
	}

	/// <summary>
	/// Sends one tap per widget in order and returns only the last screen, so a widget shown only
	/// between two taps is never seen by the caller.
	/// </summary>
	static string Taps(ExampleProcess game, params string[] widgets)
	{
		foreach (string w in widgets)
			game.Send("tap " + w);
		return game.Screen;
	}

	// Drags one finger from x0 to x1 at a height clear of the touch arrows.
	static string Swipe(ExampleProcess game, int x0, int x1)
	{
		// The first touch starts the drag, the second moves it, and untouch releases it and
		// returns the screen. Going from 900 to 300 moves to the next entry and 300 to 900 to the
		// previous one, as both the track and car tests show.
		game.Send("touch " + x0 + " 500");
		game.Send("touch " + x1 + " 500");
		return game.Send("untouch");
	}

	/// <summary>
	/// track0.nRank=2 gives Track 1 its best rank, and track5.nScore2 gives Track 6 a Survival
	/// score. Track 1 is open, so Go (button16) shows, while Track 2 shows the lock image104
	/// instead of Go.
	/// </summary>
	[Fact]
	public void Track_select_browses_by_arrows_slider_touch_and_swipe_and_shows_each_track()
	{
		using (ExampleProcess game = Game("track0.nRank=2 track5.nScore2=12345"))
		{
			string s = Taps(game, "button98", "button12");
			Assert.Equal("label20 Race : Track 1  Easy", Line(s, "label20"));
			Assert.Equal("label21 Best Rank 2", Line(s, "label21"));
			Assert.Equal("image113 rank_2", Line(s, "image113"));
			Assert.Equal("image115 map_0", Line(s, "image115"));
			Assert.Equal("label23 500 coins", Line(s, "label23"));
			Assert.Null(Line(s, "image108"));
			Assert.NotNull(Line(s, "button16"));

			s = Taps(game, "image109");
			Assert.Equal("label20 Race : Track 2  Easy", Line(s, "label20"));
			Assert.NotNull(Line(s, "image104"));
			Assert.Null(Line(s, "button16"));

			// The slider is one-based: 5 selects Track 5, which uses map_4 and reads No Rank
			// because no rank was saved for it.
			s = game.Send("slide intHorizontalSlider1 5");
			Assert.Equal("label20 Race : Track 5  Hard", Line(s, "label20"));
			Assert.Equal("image115 map_4", Line(s, "image115"));
			Assert.Equal("label21 No Rank", Line(s, "label21"));
			Assert.Equal("label23 700 coins", Line(s, "label23"));

			Assert.Equal("label20 Race : Track 6  Hard", Line(Swipe(game, 900, 300), "label20"));
			Assert.Equal("label20 Race : Track 5  Hard", Line(Swipe(game, 300, 900), "label20"));
			// A touch at y=360 near the right edge hits the next arrow instead of starting a
			// swipe, and the slider follows the track to 6.
			game.Send("touch 1180 360");
			Assert.Equal("label20 Race : Track 6  Hard", Line(game.Send("untouch"), "label20"));
			Assert.Equal("intHorizontalSlider1 6", Line(game.Screen, "intHorizontalSlider1"));

			// button15 backs out of the panel, and button13 and button14 open Survival and Chase,
			// both still on Track 6, so the chosen track carries across modes.
			s = Taps(game, "button15", "button13");
			Assert.Equal("label26 Survival : Track 6  Hard", Line(s, "label26"));
			Assert.Equal("label29 2:03:45", Line(s, "label29"));
			Assert.Equal("label31 2500M", Line(s, "label31"));
			Assert.Equal("label32 Award: 400", Line(s, "label32"));
			s = Taps(game, "button15", "button14");
			Assert.Equal("label33 Chase : Track 6  Hard", Line(s, "label33"));
			Assert.Equal("label35  - - -", Line(s, "label35"));
			Assert.Equal("label36 Award: 500", Line(s, "label36"));
			Assert.Equal("label37 Distance: 2000", Line(s, "label37"));
			// GV 51 holds the zero-based track (Track 6 is stored as 5). GV 50 holds the mode: 3
			// after Chase here, and 2 after Survival in the Go test.
			Saved saved = new Saved(game);
			Assert.Equal(3, saved.GV(50));
			Assert.Equal(5, saved.GV(51));
		}
	}

	/// <summary>
	/// 3000 coins exactly meet the price of Track 2, so the full-price button is active. The
	/// half-price button is passive because no ad points (GV 22) were saved.
	/// </summary>
	[Fact]
	public void Buying_a_track_with_coins_unlocks_it_for_good()
	{
		using (ExampleProcess game = Game("0=3000"))
		{
			string s = Taps(game, "button98", "button12", "image109");
			Assert.Equal("button68 Buy Track ¤3,000", Line(s, "button68"));
			Assert.Equal("button69 Buy Track ¤1,500 + ADc 1 (passive)", Line(s, "button69"));
			// Buying opens container19 and image188 closes it. The track then shows Go with no
			// lock or price, and the save holds 3000−3000=0 coins and track row 1 unlocked.
			Assert.NotNull(Line(Taps(game, "button68"), "container19"));
			s = Taps(game, "image188");
			Assert.NotNull(Line(s, "button16"));
			Assert.Null(Line(s, "image104"));
			Assert.Null(Line(s, "button68"));
			Saved saved = new Saved(game);
			Assert.Equal(0, saved.GV(0));
			Assert.Equal(0, saved.Track(1, "nLock"));
		}
	}

	/// <summary>
	/// With 2000 coins the 3000 button is passive, and tapping it leaves the lock at 1. Half price,
	/// 1500 plus 1 ad point, fits: coins drop to 2000−1500=500 and GV 22 drops from 1 to 0.
	/// </summary>
	[Fact]
	public void A_track_bought_with_coins_and_ad_points_costs_both_and_short_money_buys_nothing()
	{
		using (ExampleProcess game = Game("0=2000 22=1"))
		{
			string s = Taps(game, "button98", "button12", "image109");
			Assert.Equal("button68 Buy Track ¤3,000 (passive)", Line(s, "button68"));
			Taps(game, "button68");
			Assert.Equal(1, new Saved(game).Track(1, "nLock"));
			s = Taps(game, "button69", "image188");
			Assert.NotNull(Line(s, "button16"));
			Saved saved = new Saved(game);
			Assert.Equal(500, saved.GV(0));
			Assert.Equal(0, saved.GV(22));
			Assert.Equal(0, saved.Track(1, "nLock"));

			// Track 3 shows button17 and no buy button. Track 4 costs 5000, or 2500 plus one ad
			// point, and both buttons are passive with 500 coins left.
			s = Taps(game, "image109");
			Assert.NotNull(Line(s, "button17"));
			Assert.Null(Line(s, "button68"));
			s = Taps(game, "image109");
			Assert.Equal("button68 Buy Track ¤5,000 (passive)", Line(s, "button68"));
			Assert.Equal("button69 Buy Track ¤2,500 + ADc 1 (passive)", Line(s, "button69"));
		}
	}

	/// <summary>
	/// track1.nLock=0 opens Track 2. Go brings up button29, and button28 backs out to the Survival
	/// panel. Go then button29 loads the race on map_1 with container11 gone, and the save holds
	/// mode 2 and zero-based track 1.
	/// </summary>
	[Fact]
	public void Go_then_fight_loads_the_chosen_track_in_the_chosen_mode()
	{
		using (ExampleProcess game = Game("track1.nLock=0"))
		{
			string s = Taps(game, "button98", "button13", "image109", "button16");
			Assert.NotNull(Line(s, "button29"));
			s = Taps(game, "button28");
			Assert.Equal("label26 Survival : Track 2  Easy", Line(s, "label26"));
			Assert.Null(Line(s, "button29"));
			s = Taps(game, "button16", "button29");
			Assert.Equal("label62 Track : 2", Line(s, "label62"));
			Assert.Equal("image4 map_1", Line(s, "image4"));
			Assert.Null(Line(s, "container11"));
			Saved saved = new Saved(game);
			Assert.Equal(2, saved.GV(50));
			Assert.Equal(1, saved.GV(51));
		}
	}

	/// <summary>
	/// Falcon is car 0, so the left arrow image142 is hidden. car1.nLock=0 makes Hawk selectable
	/// with button30, while Eagle is locked (image146) and, being the last car, has no right arrow
	/// image143.
	/// </summary>
	[Fact]
	public void Car_select_browses_by_arrows_touch_swipe_and_slider_and_keeps_the_choice()
	{
		using (ExampleProcess game = Game("car1.nLock=0"))
		{
			string s = Taps(game, "button5");
			Assert.Equal("label47 Falcon", Line(s, "label47"));
			Assert.Equal("label41 Speed  300 km/h Armor  100", Line(s, "label41"));
			Assert.Null(Line(s, "image142"));
			s = Taps(game, "image143");
			Assert.Equal("label47 Hawk", Line(s, "label47"));
			Assert.NotNull(Line(s, "button30"));
			Assert.Null(Line(s, "image146"));
			s = Swipe(game, 900, 300);
			Assert.Equal("label47 Eagle", Line(s, "label47"));
			Assert.NotNull(Line(s, "image146"));
			Assert.Null(Line(s, "button30"));
			Assert.Null(Line(s, "image143"));
			// A touch at y=360 near the left edge hits the previous arrow.
			game.Send("touch 60 360");
			s = game.Send("untouch");
			Assert.Equal("label47 Hawk", Line(s, "label47"));
			// The car slider is also one-based: 1 is Falcon and 2 is Hawk.
			s = game.Send("slide intHorizontalSlider2 1");
			Assert.Equal("label47 Falcon", Line(s, "label47"));
			game.Send("slide intHorizontalSlider2 2");
			// button30 returns to container2 and stores the zero-based car, 1 for Hawk, in GV 33.
			// Reopening the screen shows that choice on both the label and the slider.
			s = Taps(game, "button30");
			Assert.NotNull(Line(s, "container2"));
			Assert.Equal(1, new Saved(game).GV(33));
			s = Taps(game, "button5");
			Assert.Equal("label47 Hawk", Line(s, "label47"));
			Assert.Equal("intHorizontalSlider2 2", Line(s, "intHorizontalSlider2"));
		}
	}

	/// <summary>
	/// 5000 coins exactly meet the price of Hawk. After buying, label38 starts with ¤0 and car row
	/// 1 is saved unlocked.
	/// </summary>
	[Fact]
	public void Buying_a_car_with_coins_unlocks_it()
	{
		using (ExampleProcess game = Game("0=5000"))
		{
			string s = Taps(game, "button5", "image143");
			Assert.Equal("button66 Buy Car ¤5,000", Line(s, "button66"));
			Assert.Equal("button67 Buy Car ¤2,500 + ADc 5 (passive)", Line(s, "button67"));
			Assert.NotNull(Line(Taps(game, "button66"), "container19"));
			s = Taps(game, "image188");
			Assert.NotNull(Line(s, "button30"));
			Assert.Null(Line(s, "image146"));
			Assert.StartsWith("label38 ¤0 ", Line(s, "label38"));
			Saved saved = new Saved(game);
			Assert.Equal(0, saved.GV(0));
			Assert.Equal(0, saved.Car(1, "nLock"));
		}
	}

	/// <summary>
	/// 2500 coins are short of 5000, so button66 is passive and opens no container19. button67
	/// takes 2500 coins and 5 ad points, leaving both at 0, and the next car then shows button31
	/// with no buy button.
	/// </summary>
	[Fact]
	public void A_car_bought_with_coins_and_ad_points_costs_both_and_short_money_buys_nothing()
	{
		using (ExampleProcess game = Game("0=2500 22=5"))
		{
			string s = Taps(game, "button5", "image143");
			Assert.Equal("button66 Buy Car ¤5,000 (passive)", Line(s, "button66"));
			Taps(game, "button66");
			Assert.Null(Line(game.Screen, "container19"));
			s = Taps(game, "button67", "image188");
			Assert.NotNull(Line(s, "button30"));
			Saved saved = new Saved(game);
			Assert.Equal(0, saved.GV(0));
			Assert.Equal(0, saved.GV(22));
			Assert.Equal(0, saved.Car(1, "nLock"));
			s = Taps(game, "image143");
			Assert.NotNull(Line(s, "button31"));
			Assert.Null(Line(s, "button66"));
		}
	}

	/// <summary>
	/// Each level step adds 30 km/h (Level 1 is 300, Level 2 is 330), and the step is previewed
	/// before it is bought. Engine Level 2 costs 1000 and becomes equipped. The part opened by
	/// button96 is bought at half price, 500 plus 5 ad points, so coins go 5000−1000−500=3500 and
	/// ad points 5−5=0, which makes the next half price (1000 plus 5) passive. Levels are saved
	/// zero-based, so Level 2 is stored as 1.
	/// </summary>
	[Fact]
	public void Upgrading_parts_steps_the_level_buys_it_and_the_stats_follow()
	{
		using (ExampleProcess game = Game("0=5000 22=5"))
		{
			string s = Taps(game, "button5", "button74", "button91");
			Assert.Equal("label153 Level 1 Max Speed 300 km/h", Line(s, "label153"));
			s = Taps(game, "button101");
			Assert.Equal("label153 Level 2 Max Speed 330 km/h", Line(s, "label153"));
			Assert.Equal("button103 Buy ( ¤1,000 )", Line(s, "button103"));
			s = Taps(game, "button103");
			Assert.Null(Line(s, "button103"));
			Assert.StartsWith("label39 Equipped Level 2  Max Speed 330 km/h", Line(s, "label39"));
			s = Taps(game, "button96", "button101");
			Assert.Equal("button104 Half Price ( ¤500 & ADc: 5 )", Line(s, "button104"));
			s = Taps(game, "button104");
			Assert.StartsWith("label5 Friction 2  Side 1.1", Line(s, "label5"));
			Assert.Equal("label38 ¤3,500 / ADc: 0 / FBs: 0", Line(s, "label38"));
			s = Taps(game, "button101");
			Assert.Equal("button103 Buy ( ¤2,000 )", Line(s, "button103"));
			Assert.Equal("button104 Half Price ( ¤1,000 & ADc: 5 ) (passive)", Line(s, "button104"));
			Saved saved = new Saved(game);
			Assert.Equal(3500, saved.GV(0));
			Assert.Equal(0, saved.GV(22));
			Assert.Equal(1, saved.Car(0, "nL_Engine"));
			Assert.Equal(1, saved.Car(0, "nB_Engine"));
			Assert.Equal(1, saved.Car(0, "nL_Wheels"));
		}
	}

	/// <summary>
	/// Level 1 hides the down button100, and four steps reach Level 5 (300+4×30=420), which hides
	/// up. Buying Level 3 straight from Level 1 costs only 2000 (10000 becomes 8000). Level 2 then
	/// shows no price and is equipped with button102, so the save keeps nL_Engine 1 for the
	/// equipped Level 2 and nB_Engine 2 for the bought Level 3, and Level 3 shows equip, not buy.
	/// </summary>
	[Fact]
	public void Part_levels_stop_at_both_ends_and_a_lower_level_bought_is_kept_and_equipped()
	{
		using (ExampleProcess game = Game("0=10000"))
		{
			string s = Taps(game, "button5", "button74", "button91");
			Assert.Null(Line(s, "button100"));
			s = Taps(game, "button101", "button101", "button101", "button101");
			Assert.Equal("label153 Level 5 Max Speed 420 km/h", Line(s, "label153"));
			Assert.Null(Line(s, "button101"));
			Assert.Null(Line(s, "button103"));
			Assert.NotNull(Line(s, "button142"));
			s = Taps(game, "button91");
			Assert.Equal("label153 Level 1 Max Speed 300 km/h", Line(s, "label153"));
			Assert.Null(Line(s, "button103"));
			s = Taps(game, "button101", "button101", "button103", "button100");
			Assert.Equal("label153 Level 2 Max Speed 330 km/h", Line(s, "label153"));
			Assert.Null(Line(s, "button103"));
			s = Taps(game, "button102");
			Assert.StartsWith("label39 Equipped Level 2", Line(s, "label39"));
			s = Taps(game, "button91", "button101");
			Assert.Equal("label153 Level 3 Max Speed 360 km/h", Line(s, "label153"));
			Assert.Null(Line(s, "button103"));
			Assert.NotNull(Line(s, "button102"));
			Saved saved = new Saved(game);
			Assert.Equal(8000, saved.GV(0));
			Assert.Equal(1, saved.Car(0, "nL_Engine"));
			Assert.Equal(2, saved.Car(0, "nB_Engine"));
		}
	}

	/// <summary>
	/// The buy button appears only after a colour (image96) is previewed. 3000 coins and 3 ad
	/// points pay for it exactly and nColor becomes 1, so a second colour (image97) is then
	/// passive.
	/// </summary>
	[Fact]
	public void Painting_previews_a_colour_and_buys_it_when_the_money_is_there()
	{
		using (ExampleProcess game = Game("0=3000 22=3"))
		{
			string s = Taps(game, "button5", "button74");
			Assert.NotNull(Line(s, "image96"));
			Assert.Null(Line(s, "button95"));
			s = Taps(game, "image96");
			Assert.Equal("button95 Buy Colour ¤3,000 + ADc 3", Line(s, "button95"));
			s = Taps(game, "button95");
			Assert.Null(Line(s, "button95"));
			Saved saved = new Saved(game);
			Assert.Equal(0, saved.GV(0));
			Assert.Equal(0, saved.GV(22));
			Assert.Equal(1, saved.Car(0, "nColor"));
			s = Taps(game, "image97");
			Assert.Equal("button95 Buy Colour ¤3,000 + ADc 3 (passive)", Line(s, "button95"));
		}
	}

	/// <summary>
	/// Once bought, LN-1 shows neither buy nor button126. In the slot opened by button114, MS-01 at
	/// 1500 is more than the 1000 coins left, so it is bought at half price, 750 plus 5 ad points,
	/// leaving 3000−2000−750=250. Going back to MS-00 and tapping button126 saves that slot as 0,
	/// while the launcher keeps 1.
	/// </summary>
	[Fact]
	public void Weapons_are_bought_with_coins_or_half_coins_and_ad_points_and_equipped()
	{
		using (ExampleProcess game = Game("0=3000 22=5"))
		{
			string s = Taps(game, "button5", "button74", "button99");
			Assert.StartsWith("label155 Model  LN-0", Line(s, "label155"));
			s = Taps(game, "image235");
			Assert.StartsWith("label155 Model  LN-1", Line(s, "label155"));
			Assert.Equal("button127 Buy ( ¤2,000 )", Line(s, "button127"));
			s = Taps(game, "button127");
			Assert.Null(Line(s, "button127"));
			Assert.Null(Line(s, "button126"));
			s = Taps(game, "button114", "image235");
			Assert.StartsWith("label156 Model  MS-01 Spec Speed  220 Distance  350 Power  60", Line(s, "label156"));
			Assert.Equal("button127 Buy ( ¤1,500 ) (passive)", Line(s, "button127"));
			Assert.Equal("button128 Half Price ( ¤750  &  ADc: 5 )", Line(s, "button128"));
			s = Taps(game, "button128", "image234");
			Assert.StartsWith("label156 Model  MS-00", Line(s, "label156"));
			Assert.NotNull(Line(s, "button126"));
			Taps(game, "button126");
			Saved saved = new Saved(game);
			Assert.Equal(250, saved.GV(0));
			Assert.Equal(0, saved.GV(22));
			Assert.Equal(1, saved.Car(0, "nWD_L_Launcher"));
			Assert.Equal(0, saved.Car(0, "nWD_L_Rocket_SRKM_Ground"));
			Assert.Equal(new[] { "0,0,0,1", "0,1,0,1" }, saved.Weapons);
		}
	}

	/// <summary>
	/// Nitro opens at 5 for 500, so 100 each. One tap on image94 makes 6, and buying costs 600:
	/// coins go 1000 to 400, and GV 2 goes from the default 3 (see the daily test) to 9. The second
	/// item starts at 5 for 1000, more than the 400 left, so buy is hidden. Five taps on image93
	/// bring it only down to 1, for 200, so the quantity stops at 1; the count ends at 4 and coins
	/// at 200.
	/// </summary>
	[Fact]
	public void The_shop_sells_a_chosen_quantity_for_less_than_the_whole_balance()
	{
		using (ExampleProcess game = Game("0=1000"))
		{
			string s = Taps(game, "button4", "button50");
			Assert.Equal("label13 5", Line(s, "label13"));
			Assert.Equal("label14 500", Line(s, "label14"));
			Assert.Equal("image88 bonus_nitro", Line(s, "image88"));
			s = Taps(game, "image94", "button54");
			Assert.Null(Line(s, "container10"));
			Assert.Equal("label8 9", Line(s, "label8"));
			Assert.StartsWith("label12 ¤400 ", Line(s, "label12"));
			Saved saved = new Saved(game);
			Assert.Equal(400, saved.GV(0));
			Assert.Equal(9, saved.GV(2));

			s = Taps(game, "button52");
			Assert.Equal("label14 1000", Line(s, "label14"));
			Assert.Null(Line(s, "button54"));
			s = Taps(game, "image93", "image93", "image93", "image93", "image93");
			Assert.Equal("label13 1", Line(s, "label13"));
			Assert.Equal("label14 200", Line(s, "label14"));
			s = Taps(game, "button54");
			Assert.Equal("label10 4", Line(s, "label10"));
			Assert.Equal(200, new Saved(game).GV(0));
		}
	}

	/// <summary>
	/// Two FB points (GV 23) are shown as ¤100,000, so each is worth 50,000. Lowering to 1 with
	/// image62 and confirming turns 1000 coins into 51,000 and leaves 1 FB point; button78 then
	/// button82 close container29.
	/// </summary>
	[Fact]
	public void FB_points_are_exchanged_for_coins()
	{
		using (ExampleProcess game = Game("0=1000 23=2"))
		{
			string s = Taps(game, "button70", "button85");
			Assert.Equal("label132 2", Line(s, "label132"));
			Assert.Equal("label134 ¤100,000", Line(s, "label134"));
			s = Taps(game, "image62", "button76");
			Assert.Equal("label132 1", Line(s, "label132"));
			s = Taps(game, "button77");
			Assert.NotNull(Line(s, "label136"));
			Assert.Equal("label135 ¤51,000 / ADc: 0 / FBs: 1", Line(s, "label135"));
			Saved saved = new Saved(game);
			Assert.Equal(51000, saved.GV(0));
			Assert.Equal(1, saved.GV(23));
			Assert.Null(Line(Taps(game, "button78", "button82"), "container29"));
		}
	}

	/// <summary>
	/// lg1 set 86401 seconds (a day and a second) before now makes the reward due at start. Each of
	/// the four labels ends in "+n". The amount in label144 adds to the default 100 in GV 1, and
	/// the amounts in label141, label143 and label142 add to the default 3 in GV 2, 3 and 4. lg1 is
	/// restamped within a minute of the test clock, and the counters 26–31, 41 and 46 are cleared.
	/// </summary>
	[Fact]
	public void A_new_day_gives_the_daily_reward_once_and_resets_the_daily_counters()
	{
		long now = Now();
		using (ExampleProcess game = Game("lg1=" + (now - 86401) + " 32=1 26=5 27=5 28=5 29=5 30=5 31=5 41=5 46=5"))
		{
			string s = game.Screen;
			Assert.NotNull(Line(s, "container30"));
			int[] n = new[] { "label141", "label142", "label143", "label144" }.Select(w => int.Parse(Line(s, w).Split('+')[1])).ToArray();
			Saved saved = new Saved(game);
			Assert.Equal(new[] { 100 + n[3], 3 + n[0], 3 + n[2], 3 + n[1] }, new[] { saved.GV(1), saved.GV(2), saved.GV(3), saved.GV(4) });
			Assert.InRange(saved.LG(1), now, now + 60);
			Assert.All(new[] { 26, 27, 28, 29, 30, 31, 41, 46 }, i => Assert.Equal(0, saved.GV(i)));
			Assert.NotEqual(1, saved.GV(32));
			// Closing with button87 stays closed after two more seconds. Reopening with button88
			// shows the same amount without paying it again, so GV 1 stays 100+n[3] and container2
			// is passive behind it.
			s = Taps(game, "button87");
			Assert.Null(Line(s, "container30"));
			Assert.Null(Line(game.Send("seconds 2"), "container30"));
			s = Taps(game, "button88");
			Assert.Equal("label144 +" + n[3], Line(s, "label144"));
			Assert.Equal("container2 (passive)", Line(s, "container2"));
			Assert.Equal(100 + n[3], new Saved(game).GV(1));
		}
	}

	/// <summary>
	/// Settings open without button29. Quality is tapped twice, going from Mid to Low. The GV
	/// indices are listed in button order, so Sound Off is 0 in GV 13 and Quality Low is 1 in GV
	/// 55.
	/// </summary>
	[Fact]
	public void Settings_show_each_choice_on_its_button_and_keep_it()
	{
		using (ExampleProcess game = Game())
		{
			string s = Taps(game, "button7");
			Assert.Null(Line(s, "button29"));
			Assert.Equal(new[] { "button22 Sound On", "button23 Vibration On", "button24 View Front", "button25 Music On", "button26 Touch", "button27 Quality Mid", "button56 Auto Flight", "button80 Far Off", "button81 Fog On" },
				new[] { "button22", "button23", "button24", "button25", "button26", "button27", "button56", "button80", "button81" }.Select(w => Line(s, w)));
			s = Taps(game, "button22", "button23", "button24", "button25", "button26", "button27", "button27", "button56", "button80", "button81");
			Assert.Equal(new[] { "button22 Sound Off", "button23 Vibration Off", "button24 View Front 2", "button25 Music Off", "button26 Tilt", "button27 Quality Low", "button56 Manual Flight", "button80 Far Mid", "button81 Fog Off" },
				new[] { "button22", "button23", "button24", "button25", "button26", "button27", "button56", "button80", "button81" }.Select(w => Line(s, w)));
			Assert.NotNull(Line(Taps(game, "button28"), "container2"));
			Saved saved = new Saved(game);
			Assert.Equal(new[] { 0, 0, 1, 0, 1, 1, 1, 1, 0 }, new[] { 13, 15, 11, 14, 12, 55, 34, 17, 16 }.Select(saved.GV));
		}
	}

	/// <summary>
	/// Now() % 86400 is the local time of day in seconds, and 71100 is 19:45. The 86400 added
	/// before the last % keeps the result non-negative, because C# % keeps the sign. At 10:00
	/// (36000), lg2 is (71100−36000+86400)%86400=35100, or 9:45 ahead, which brings the clock to
	/// 19:45. button20 toggles container23, button10 shows container26 over a passive container2,
	/// and button63 then ends the process.
	/// </summary>
	[Fact]
	public void Help_and_info_pages_open_and_close_and_quit_asks_first()
	{
		// the game's clock (lg2, its offset from this one) at 19:45: the day turns at 16:00, in 20 hours 15 minutes
		using (ExampleProcess game = Game("lg2=" + (71100 - Now() % 86400 + 86400) % 86400))
		{
			string s = Taps(game, "button8");
			Assert.NotNull(Line(s, "container3"));
			Assert.NotNull(Line(s, "label62"));
			Assert.StartsWith("label51 Daily reset in20 \" 1", Line(s, "label51"));
			Assert.Null(Line(s, "container2"));
			s = Taps(game, "button20");
			Assert.NotNull(Line(s, "container23"));
			Assert.Null(Line(s, "label62"));
			s = Taps(game, "button20");
			Assert.Null(Line(s, "container23"));
			Assert.NotNull(Line(s, "image14"));
			s = Taps(game, "button19", "button9");
			Assert.NotNull(Line(s, "label99"));
			Assert.NotNull(Line(s, "container5"));
			s = Taps(game, "button21", "button10");
			Assert.NotNull(Line(s, "container26"));
			Assert.Equal("container2 (passive)", Line(s, "container2"));
			s = Taps(game, "button64");
			Assert.Null(Line(s, "container26"));
			Assert.Equal("container2", Line(s, "container2"));
			Taps(game, "button10", "button63");
			// the program has ended: writing to it or reading its answer fails
			Assert.ThrowsAny<Exception>(() => game.Send("show"));
		}
	}
	/// <summary>
	/// The save starts in ENG. Flag image70 applied with button61 switches the texts to Spanish at
	/// once and stores SPA. image76 switches to Japanese and stores JAP, which also shows on the
	/// online panel opened by button138.
	/// </summary>
	[Fact]
	public void A_flag_applies_its_language_to_the_menu_and_keeps_it()
	{
		using (ExampleProcess game = Game())
		{
			Assert.Equal("button98 Play", Line(game.Screen, "button98"));
			string s = Taps(game, "button62");
			Assert.NotNull(Line(s, "container25"));
			s = Taps(game, "image70", "button61");
			Assert.Null(Line(s, "container25"));
			Assert.Equal("button98 Jugar", Line(s, "button98"));
			Assert.Equal("button7 Ajustes", Line(s, "button7"));
			s = Taps(game, "button7");
			Assert.Equal("button22 Sonido sí", Line(s, "button22"));
			Assert.Equal("button25 Música sí", Line(s, "button25"));
			Assert.Equal("label20 Carrera : Pista 1  Fácil", Line(Taps(game, "button28", "button98", "button12"), "label20"));
			Assert.Equal("SPA", new Saved(game).Lang);
			s = Taps(game, "button15", "button11", "button62", "image76", "button61");
			Assert.Equal("button98 プレイ", Line(s, "button98"));
			Assert.Equal("JAP", new Saved(game).Lang);
			Assert.Equal("label1 LAN参加", Line(Taps(game, "button98", "button138"), "label1"));
		}
	}
}
