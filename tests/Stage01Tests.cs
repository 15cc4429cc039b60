using UnityEngine;
using Xunit;

public class Stage01Tests
{
	/// <summary>From the opening into the stage, through its first talk, the help window and talk 13.</summary>
	public static readonly string[] Opening = { "send nextStageMove", "wait 1", "send FrameTapSolo Stg01",
		"tap goUIPanel/FooterSerif(Clone)/FooterBtn", "tap goUIPanel/FooterSerif(Clone)/FooterBtn", "send FrameTapSolo Stg01" };

	[Fact]
	public void TheSnowmanStartsWithTheRolledSnowBallAsItsHead()
	{
		var play = Play.Stage(1).Run(Opening).Run("send zoomStartClick 1 Item2", "send itemGet Item2", "send footerViewChangeClick 2",
			"send zoomStartClick 1 Item3", "send itemGet Item3",
			"send footerViewChangeClick 3", "send footerViewChangeClick 4", "send footerViewChangeClick 5");
		// The hat before the head, and the snow ball before it is rolled, are refused (talk 1).
		play.Run("send itemChoiceOn 1 Item2", "send createSnowMan");
		Assert.False(play.Shown("goUIPanel/View1", "SnowManHat(Clone)"));
		Assert.Equal("Stg01 row 1", play.Talk());
		play.Run("send FrameTapSolo Stg01", "send itemChoiceOn 2 Item3", "send createSnowMan", "send FrameTapSolo Stg01");
		Assert.False(play.Shown("goUIPanel/View1", "SnowManHead(Clone)"));
		// Rolled, it is the head, and then the hat goes on.
		play.Run("send zoomStartClick 2 Item3", "send snowMassClick", "send zoomEndClick 2 Item3",
			"send itemChoiceOn 2 Item3", "send createSnowMan", "send itemChoiceOn 1 Item2", "send createSnowMan");
		Assert.True(play.Shown("goUIPanel/View1", "SnowManHead(Clone)"));
		Assert.True(play.Shown("goUIPanel/View1", "SnowManHat(Clone)"));
	}
}
