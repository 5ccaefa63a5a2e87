using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

public class StartTests
{
	// The lines of one top-level container on the screen (its line and the indented ones under it).
	static string[] Block(string screen, string container)
	{
		string[] lines = screen.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
		return lines.SkipWhile(l => l != container).TakeWhile((l, i) => i == 0 || l.StartsWith(" ")).ToArray();
	}

	[Fact]
	public void Start_shows_the_menu_hub_and_answers_taps()
	{
		Environment.SetEnvironmentVariable("GAME_DATA_DIR", Directory.CreateTempSubdirectory("game").FullName);
		string money = ((int)XML_DB.g_lis_GV_I[0].nValue).ToString("c0", CultureInfo.InvariantCulture);
		using (ExampleProcess game = new ExampleProcess())
		{
			string[] hub = Block(game.Screen, "container2");
			Assert.NotEmpty(hub);
			Assert.Contains(hub, l => l.Contains(money));
			Assert.Contains(hub, l => l.Trim().StartsWith("button98"));
			Assert.Empty(Block(game.Screen, "container6"));

			game.Send("tap button98");
			Assert.Empty(Block(game.Screen, "container2"));
			Assert.Contains(Block(game.Screen, "container6"), l => l.Trim().StartsWith("button12"));

			Assert.Equal("no widget nosuchwidget", game.Send("tap nosuchwidget").Trim());
			Assert.NotEmpty(Block(game.Send("show"), "container6"));
		}
	}
}
