/*
 * Starts the game with no server or switches and checks that the first-run dialogs lead to the hub
 * and that a tap leaves it.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using static Shared;

public class StartTests
{
	[Fact]
	public void Start_reaches_the_menu_hub_and_answers_taps()
	{
		// The expected balance is the starting coins, GV_I ID 0, formatted like the label with
		// "c0" in the invariant culture, for example 1000 as ¤1,000.
		XElement coins = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources/xml/GV_I.xml")).Root.Elements().First(e => (string)e.Attribute("ID") == "0");
		string money = ((int)coins.Attribute("Value")).ToString("c0", CultureInfo.InvariantCulture);
		using (ExampleProcess game = new ExampleProcess())
		{
			// First run: the language flags, then the daily reward, over the hub.
			Assert.NotEmpty(Block(game.Screen, "container25"));
			game.Send("tap image43");
			// The daily reward box, container30, opens right after the language choice.
			Assert.NotEmpty(Block(game.Send("tap button61"), "container30"));
			game.Send("tap button87");
			string[] hub = Block(game.Screen, "container2");
			Assert.NotEmpty(hub);
			Assert.Contains(hub, l => l.Trim() == "label55 " + money);
			Assert.Contains(hub, l => l.Trim().StartsWith("button98"));
			// container6 stays empty until button98 is tapped.
			Assert.Empty(Block(game.Screen, "container6"));

			game.Send("tap button98");
			Assert.Empty(Block(game.Screen, "container2"));
			Assert.Contains(Block(game.Screen, "container6"), l => l.Trim().StartsWith("button12"));
		}
	}
}
