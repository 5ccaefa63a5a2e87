using System;
using System.Linq;
using Xunit;

public class RaceTests
{
	static string[] Block(string screen, string container)
	{
		string[] lines = screen.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
		return lines.SkipWhile(l => l != container).TakeWhile((l, i) => i == 0 || l.StartsWith(" ")).ToArray();
	}

	static string Line(string[] block, string widget)
	{
		return block.Select(l => l.Trim()).FirstOrDefault(l => l == widget || l.StartsWith(widget + " "));
	}

	[Fact]
	public void Fight_starts_the_race_with_countdown_hud_and_results()
	{
		using (ExampleProcess game = new ExampleProcess())
		{
			foreach (string w in new[] { "image43", "button61", "button87", "button98", "button12", "button16", "button29" })
				game.Send("tap " + w);
			string[] hud = Block(game.Send("seconds 1.5"), "container1");
			Assert.NotEmpty(hud);
			Assert.Equal("image11 CoutDown_3", Line(hud, "image11"));
			Assert.Equal("label1 1  /  1", Line(hud, "label1"));
			Assert.Equal("image4 map_0", Line(hud, "image4"));
			hud = Block(game.Send("seconds 4"), "container1");
			Assert.Null(Line(hud, "image11"));
			Assert.NotEqual("label3 0:00:00", Line(hud, "label3"));
			string[] result = Block(game.Send("seconds 30"), "container2");
			Assert.Empty(Block(game.Screen, "container1"));
			Assert.StartsWith("image27 over_ui_", Line(result, "image27"));
			Assert.StartsWith("image28 rank_", Line(result, "image28"));
		}
	}
}
