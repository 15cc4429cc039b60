// The jobs all stages share, each shown once on stages 1 to 3.
using UnityEngine;
using Xunit;

public class SharedJobsTests
{
	[Fact]
	public void TheFooterArrowsRingThroughTheViews()
	{
		// Starting in stage 2, Left reaches the view titled 7 and two Rights from there reach view
		// 2, so the arrows wrap past both ends.
		var play = Play.Stage(2).Run("send zoomStartClick 1 Bag", "send zoomEndClick 1 Bag", "tap goFooter/FooterBtnLeft");
		Assert.Equal("common_header_title7", play.Sprite("goPlace"));
		play.Run("tap goFooter/FooterBtnRight", "tap goFooter/FooterBtnRight");
		Assert.Equal("common_header_title2", play.Sprite("goPlace"));
	}

	[Fact]
	public void AnItemIsZoomedTakenChosenAndUsedInAZoomedObject()
	{
		// Views 2 to 5 are walked in order before Item3 is zoomed in view 5.
		var play = Play.Stage(2).Run("send footerViewChangeClick 2", "send footerViewChangeClick 3",
			"send footerViewChangeClick 4", "send footerViewChangeClick 5", "send zoomStartClick 1 Item3");
		Assert.Equal("item_stg2_PeaceL_Front", play.Sprite("goPanelZoom/ZmItem1(Clone)"));
		// Taking the item and choosing it puts its icon in the header box, together with the
		// choice background.
		play.Run("send itemGet Item3", "send itemChoiceOn 1 Item3");
		Assert.Equal("Iconitem_stg2_PeaceL_Front", play.Sprite("goHeaderItemBox/ItemIcon(Clone)"));
		Assert.True(play.Shown("goHeaderItemBox", "ItemChoiceBg(Clone)"));
		play.Run("send footerViewChangeClick 4", "send zoomStartClick 1 Puzzle");
		Assert.True(play.Shown("goPanelZoom", "ZmPuzzle(Clone)"));
		// Using the chosen item on puzzle piece 7 removes its icon and plays the item-get sound.
		play.Run("tap goPanelZoom/ZmPuzzle(Clone)/Puzzle7 Puzzle", "send puzzleTap 7");
		Assert.False(play.Shown("goHeaderItemBox", "ItemIcon(Clone)"));
		Assert.Equal("asItemGetSE", AudioSource.lastSound);
	}

	[Fact]
	public void StageThreesDigitLockOpensOnlyOnItsCode()
	{
		var play = Play.Stage(3).Run("send footerViewChangeClick 2", "send footerViewChangeClick 3", "send zoomStartClick 1 DevilUnder");
		foreach (var (dial, times) in new[] { (1, 7), (2, 5), (3, 4), (4, 8) })
			for (int i = 0; i < times; i++) play.Run("send inputLockLeftPanel " + dial + " down");
		// With the dials pressed 7, 5, 4 and 8 times, Open is refused with a talk and the cover
		// stays shut.
		play.Run("send devilShelfClick Open");
		Assert.Equal("Common row 14", play.Talk());
		Assert.NotEqual("bg3_ZmShelfOpen", play.Sprite("goPanelZoom/ZmDevilUnder(Clone)/Cover"));
		// One more press on dial 4 opens the shelf on the press itself, without Open.
		play.Run("send FrameTapSolo Common", "send inputLockLeftPanel 4 down");
		Assert.Equal("Common row 15", play.Talk());
		Assert.Equal("bg3_ZmShelfOpen", play.Sprite("goPanelZoom/ZmDevilUnder(Clone)/Cover"));
	}

	[Fact]
	public void AGalleryCardIsKeptInPlayerPrefs()
	{
		var play = Play.Stage(1).Run(Stage01Tests.Opening).Run("send zoomStartClick 1 Bag");
		Assert.True(play.Shown("goPanelZoom", "GalleryCard(Clone)"));
		// Taking the card stores 1 under its PlayerPrefs key, and zooming the bag again shows no
		// card.
		play.Run("send galleryZm 1", "tap goUIPanel/GalleryGet(Clone)/Img");
		Assert.Equal(1, PlayerPrefs.GetInt("iGalleryNo01"));
		play.Run("send zoomEndClick 1 Bag", "send zoomStartClick 1 Bag");
		Assert.False(play.Shown("goPanelZoom", "GalleryCard(Clone)"));
	}

	[Fact]
	public void TheCrystalOpensTheDoorWithItsEffect()
	{
		// RunFile stops before the given line, so the item is not yet chosen when the door is
		// clicked.
		var play = Play.Stage(2).RunFile("stage02.txt", "send itemChoiceOn 1 Item4");
		play.Run("send view6DoorClick");
		Assert.Equal("Common row 9", play.Talk());
		Assert.False(play.Shown("goUIPanel", "White(Clone)"));
		// After the item is chosen, the door shows four effects by 1.5 s, and by 4.1 s the next
		// talk has opened and Kira is gone.
		play.Run("send FrameTapSolo Common", "send itemChoiceOn 1 Item4", "send view6DoorClick", "wait 1.5");
		foreach (string effect in new[] { "CrystalShine(Clone)", "Kira(Clone)", "Prticle_kirara(Clone)", "goSnowCrystalPrefab(Clone)" })
			Assert.True(play.Shown("goUIPanel/View1", effect));
		play.Run("wait 2.6");
		Assert.Equal("Stg02 row 10", play.Talk());
		Assert.False(play.Shown("goUIPanel/View1", "Kira(Clone)"));
	}

	[Fact]
	public void AReplayedEarlierStageClearsWithoutLoweringTheProgress()
	{
		// With 5 cleared, playing stage 2 to its end reaches the clear screen but keeps ClearFlg
		// at 5.
		var play = new Play(5).Run("send gameSceneMove 2", "wait 1").RunFile("stage02.txt");
		Assert.Equal("ClearScene", play.Host.SceneName);
		Assert.Equal(5, PlayerPrefs.GetInt("ClearFlg"));
	}

	[Fact]
	public void HomeIsIgnoredWhileZoomedOrTalking()
	{
		var play = Play.Stage(2).Run("send zoomStartClick 1 Bag", "send homeMove", "wait 1");
		Assert.Equal("StageStart", play.Host.SceneName);
		// The talk from doorClick also blocks home; FrameTapSolo Common closes it, and home then
		// works.
		play.Run("send zoomEndClick 1 Bag", "send doorClick", "send homeMove", "wait 1");
		Assert.Equal("StageStart", play.Host.SceneName);
		play.Run("send FrameTapSolo Common", "send homeMove", "wait 1");
		Assert.Equal("TopScene", play.Host.SceneName);
	}
}
