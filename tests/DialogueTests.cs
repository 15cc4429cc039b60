// Dialogue from the tables, the hint window and the in-stage help.
using UnityEngine;
using Xunit;

public class DialogueTests
{
	/// <summary>
	/// The header's Home sprite color; its red channel tells whether a talk has dimmed the header.
	/// </summary>
	static Color Header(Play play) { return play.Find("goUIPanel/Header/Home").GetComponent<UISprite>().color; }
	static string Hint(Play play) { return play.Find("goUIPanel/Hint(Clone)/Message").GetComponent<UILabel>().text; }

	[Fact]
	public void AStageOpensWithItsTalkWhichClosesIntoItsEndHook()
	{
		var play = Play.Stage(1).Run("send nextStageMove", "wait 1");
		Assert.Equal("Stg01 row 11", play.Talk());
		Assert.Equal(0.4f, Header(play).r);
		// Tapping the talk's footer button closes it: the header's red goes from 0.4 back to 1 and
		// the help panel opens.
		play.Run("tap goUIPanel/FooterSerif(Clone)/FooterBtn");
		Assert.Equal(1f, Header(play).r);
		Assert.False(play.Shown("goUIPanel", "goSerifPrefab(Clone)"));
		Assert.True(play.Shown("goUIPanel", "HelpPanel(Clone)"));
	}

	[Fact]
	public void TheHintPagesStayWithinTheStagesRows()
	{
		foreach (var (stage, first, last) in new[] { (1, 0, 2), (2, 3, 6) })
		{
			var play = Play.Stage(stage).Run(stage == 1 ? Stage01Tests.Opening : new string[0]).Run("send callHint");
			Assert.EndsWith("Ads: full screen\n", play.Output.ToString().Replace("\r", ""));
			// Minus on the first page stays put, so Minus then Plus reads first + 1: row 1 on
			// stage 1, row 4 on stage 2.
			play.Run("send moveHintPage Minus", "send moveHintPage Plus");
			Assert.Equal("Hint row " + (first + 1), Hint(play));
			// Five Plus presses stop on the last row, so one Minus then reads last − 1: on stage 2
			// the page sits at row 6, then goes to 5.
			for (int i = 0; i < 5; i++) play.Run("send moveHintPage Plus");
			play.Run("send moveHintPage Minus");
			Assert.Equal("Hint row " + (last - 1), Hint(play));
			// Closing and reopening the hint starts again on the stage's first row.
			play.Run("send delHintObj", "send callHint");
			Assert.Equal("Hint row " + first, Hint(play));
		}
	}

	[Fact]
	public void HintRow19ShowsItsImageAndNoHintOpensWhileZoomed()
	{
		var play = Play.Stage(7).Run("send callHint", "send moveHintPage Plus");
		Assert.False(play.Find("goUIPanel/Hint(Clone)/Img").activeSelf);
		play.Run("send moveHintPage Plus");
		Assert.True(play.Find("goUIPanel/Hint(Clone)/Img").activeSelf);
		// While Pole is zoomed, callHint opens no hint window.
		play.Run("send delHintObj", "send zoomStartClick 1 Pole", "send callHint");
		Assert.False(play.Shown("goUIPanel", "Hint(Clone)"));
	}

	[Fact]
	public void TheHelpWindowTurnsItsPageAndCloses()
	{
		var play = Play.Stage(3).Run("send showHelp");
		Assert.True(play.Shown("goUIPanel", "HelpPanel(Clone)"));
		// The first tap turns to the second page; the next tap closes the panel.
		play.Run("tap goUIPanel/FooterSerif(Clone)/FooterBtn");
		Assert.Equal("Top_Help2", play.Sprite("goUIPanel/HelpPanel(Clone)"));
		play.Run("tap goUIPanel/FooterSerif(Clone)/FooterBtn");
		Assert.False(play.Shown("goUIPanel", "HelpPanel(Clone)"));
		Assert.True(play.Find("goFooter").activeSelf);
	}
}
