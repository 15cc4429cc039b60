using System.Linq;
using UnityEngine;
using Xunit;

public class Stage09Tests
{
	[Fact]
	public void TheCrystalIgnoresTapsWhileShowingAndResetsOnAWrongColour()
	{
		var play = Play.Stage(9).Run("send footerViewChangeClick 7", "send zoomStartClick 1 Crystal", "wait 2");

		// A tap while the order is still shown counts for nothing: the whole order after it passes.
		play.Run("send colorCrystalClick 0 2", "wait 3.6");
		foreach (string colour in new[] { "2", "2", "3", "1", "4" }) play.Run("send colorCrystalClick 0 " + colour, "wait 0.7");
		Assert.Equal("asItemGetSE", AudioSource.lastSound);

		// A wrong colour in the second order: the miss sound, and the zoom closes with its buttons.
		play.Run("wait 7", "send colorCrystalClick 0 4", "wait 0.7", "send colorCrystalClick 0 3");
		Assert.Equal("asMissSE", AudioSource.lastSound);
		play.Run("wait 0.5");
		Transform zoom = play.Find("goPanelZoom").transform;
		Assert.DoesNotContain(Enumerable.Range(0, zoom.childCount), i => zoom.GetChild(i).gameObject.activeSelf);
		Assert.False(play.Script<GameManager>().item2GetFlg);
	}

	[Fact]
	public void TheQueenShelfOpensOnlyOnceAllThreeHolesHoldTheirBlocks()
	{
		var play = Play.Stage(9).RunFile("stage09.txt", "send zoomStartClick 1 QueenTop");
		var gm = play.Script<GameManager>();

		// The queen's shelf is locked.
		play.Run("send zoomStartClick 1 QueenUnder", "send queenShelfClick Open");
		Assert.Equal("Common row 14", play.Talk());
		play.Run("send FrameTapSolo Common", "send zoomEndClick 1 QueenUnder");

		// The queen's hole refuses block C, and takes block I.
		play.Run("send zoomStartClick 1 QueenTop", "send itemChoiceOn 4 Item2", "send queenHoleClick");
		Assert.Equal("Stg09 row 3", play.Talk());
		Assert.NotNull(gm.item2IconObj);
		play.Run("send FrameTapSolo Stg09", "send itemChoiceOn 3 Item1", "send queenHoleClick");
		Assert.Equal("stg9_bg3ZmQueen_HoleBlockI", play.Sprite("goPanelZoom/ZmQueenHole(Clone)"));
		play.Run("send FrameTapSolo Stg09", "send zoomEndClick 1 QueenTop");

		// Two holes filled: still locked.
		play.Run("send zoomStartClick 1 DevilTop", "send itemChoiceOn 4 Item2", "send devilHoleClick",
			"send FrameTapSolo Stg09", "send zoomEndClick 1 DevilTop");
		Assert.True(gm.bLockOnQueenLockFlg);

		// The third opens it; the footer waits for the shelf's show to end.
		play.Run("send zoomStartClick 1 AngelTop", "send itemChoiceOn 2 Item3", "send angelHoleClick", "send footerViewChangeClick 4");
		Assert.False(gm.bLockOnQueenLockFlg);
		Assert.Equal("common_header_title3", play.Sprite("goPlace"));
		play.Run("wait 3.6", "send zoomStartClick 1 QueenUnder", "send queenShelfClick Open");
		Assert.True(play.Script<Stage9>().goCrystal);
	}

	[Fact]
	public void AClosedCrystalZoomStopsItsShowAndATapBetweenTwoOrdersCountsForNothing()
	{
		// Closed and opened again while its order shows: only the new show runs, so a tap while
		// it still shows counts for nothing.
		var play = Play.Stage(9).Run("send footerViewChangeClick 7", "send zoomStartClick 1 Crystal", "wait 2",
			"send zoomEndClick 1 Crystal", "send zoomStartClick 1 Crystal", "wait 3.7", "send colorCrystalClick 0 2", "wait 2");
		foreach (string colour in new[] { "2", "2", "3", "1", "4" }) play.Run("send colorCrystalClick 0 " + colour, "wait 0.7");
		Assert.Equal("asItemGetSE", AudioSource.lastSound);

		// Before the next order shows, even its right colour is not taken.
		play.Run("send colorCrystalClick 0 2");
		Assert.Equal("asItemGetSE", AudioSource.lastSound);
	}
}
