using UnityEngine;
using Xunit;

public class Stage10Tests
{

	[Fact]
	public void StageTenPlaysFromItsStartToItsTrueEnding()
	{
		var play = Play.Stage(10).RunFile("stage10.txt");
		Assert.Equal("OpenningScene", play.Host.SceneName);
		Assert.Equal(10, PlayerPrefs.GetInt("ClearFlg"));
		Assert.True(GameinfoScript.bTrueEndFlg);
		Assert.Equal("Text_EndTrue", play.Sprite("goIllust"));
	}

	[Fact]
	public void TheEntranceIsLockedUntilTheEscapeAndThenGivesTheNormalEnding()
	{
		var play = Play.Stage(10).Run("send doorClick");
		Assert.Equal("Common row 0", play.Talk());

		// After the escape the countdown flashes; the entrance stops it and leaves, saving nothing.
		play.Run("send FrameTapSolo Common").RunFile("stage10-normal.txt");
		Assert.Equal("OpenningScene", play.Host.SceneName);
		Assert.True(GameinfoScript.bNomalEnd1Flg);
		Assert.False(GameinfoScript.bTrueEndFlg);
		Assert.Equal(9, PlayerPrefs.GetInt("ClearFlg"));
		Assert.Equal("Text_EndNormal1", play.Sprite("goIllust"));
	}

	[Fact]
	public void TheMusicBoxTakesItsPartsOnlyInOrderAndOnlyTheFinishedBoxWakesTheAngel()
	{
		// Slots: 1 the box (Item1), 2 the gear (Item4), 3 the tube (Item2).
		var play = Play.Stage(10).Run("send footerViewChangeClick 5", "send itemGet Item1",
			"send footerViewChangeClick 6", "send curtainClick", "send itemGet Item4",
			"send footerViewChangeClick 7", "send zoomStartClick 1 Crystal", "send itemGet Item2", "send zoomEndClick 1 Crystal");

		// The unfinished box shows the angel nothing.
		play.Run("send footerViewChangeClick 1", "send footerViewChangeClick 2", "send footerViewChangeClick 3",
			"send zoomStartClick 1 AngelTop", "send itemChoiceOn 1 Item1", "send angelTopClick", "wait 3.1");
		Assert.Equal("Common row 5", play.Talk());
		Assert.False(play.Script<Stage10>().goCrystal);
		play.Run("send FrameTapSolo Common", "send zoomEndClick 1 AngelTop");

		// The tube before the gear is refused; the gear is taken.
		play.Run("send itemChoiceOn 1 Item1", "send zoomStartClick 1 Item1", "send itemChoiceOn 3 Item2", "send createMusicBox");
		Assert.Equal("item_stg10_Box", play.Sprite("goPanelZoom/ZmItem1(Clone)"));
		Assert.NotNull(play.Script<GameManager>().item2IconObj);
		play.Run("send itemChoiceOn 2 Item4", "send createMusicBox");
		Assert.Equal("item_stg10_MusicBox1", play.Sprite("goPanelZoom/ZmItem1(Clone)"));
		Assert.Equal("Item row 47", play.Talk());
	}
}
