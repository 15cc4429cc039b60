/*
 * Plays stage 10 through command files and strings to check both endings, the music box's build
 * order, the rose at Nic's, the zooms after the queen's recollection and Nic's revival. Count
 * tallies the direct children of the object at a path by exact name, which is how the tests catch
 * an object made twice.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Stage10Tests
{
	static int Count(Play play, string path, string name)
	{
		Transform t = play.Find(path).transform;
		// Only direct children are counted, and a name must match in full, clone suffix included.
		return Enumerable.Range(0, t.childCount).Count(i => t.GetChild(i).name == name);
	}

	[Fact]
	public void StageTenPlaysFromItsStartToItsTrueEnding()
	{
		var play = Play.Stage(10).RunFile("stage10.txt");
		Assert.Equal("OpenningScene", play.Host.SceneName);
		// The true ending saves ClearFlg as 10, while the normal ending below leaves it at 9.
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

	[Fact]
	public void DiggingAtNicsShowsOneRose()
	{
		var play = Play.Stage(10).RunFile("stage10.txt", "send itemGet Item8").Run("send nicsClick", "send nicsClick");
		// Two digs in a row must still leave exactly one rose in the zoom panel.
		Assert.Equal(1, Count(play, "goPanelZoom", "Rose(Clone)"));
	}

	[Fact]
	public void ZoomsOpenAgainAfterTheQueensRecollection()
	{
		// The throne zoom is tried right after talk 38 is started.
		var play = Play.Stage(10).RunFile("stage10.txt", "send StartTalking 38").Run("send zoomStartClick 1 Throne");
		Assert.True(play.Shown("goPanelZoom", "ZmThrone(Clone)"));
	}

	[Fact]
	public void ASoloTalkDuringNicsRevivalEndsOnItsOwnRowAndRevivesHimOnce()
	{
		var play = Play.Stage(10).RunFile("stage10.txt", "# revivalNics, then talk 47 ending on 55: stageClear")
			.Run("wait 1", "send queenTextClick", "send FrameTapSolo Stg10", "wait 4.5");
		// Exactly one snow mass shows the revival ran once, and the talk is still reported as
		// Stg10 row 47.
		Assert.Equal(1, Count(play, "goUIPanel/View1", "SnowMass(Clone)"));
		Assert.Equal("Stg10 row 47", play.Talk());
	}
}
