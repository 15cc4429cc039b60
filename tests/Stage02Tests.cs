/*
 * Drives stage 2 through command strings and checks the tile puzzle and the box. A tile turns only
 * when the tap carries the Puzzle tag, tile 19 stays put, and opening the box before the puzzle is
 * solved plays the lock sound and gives no crystal.
 */
using UnityEngine;
using Xunit;

public class Stage02Tests
{
	const string Tiles = "goPanelZoom/ZmPuzzle(Clone)/Puzzle";

	[Fact]
	public void ATileTurnsOnlyUnderThePointerAndThePieceTilesWaitForTheirPieces()
	{
		var play = Play.Stage(2).Run("send footerViewChangeClick 2", "send footerViewChangeClick 3",
			"send footerViewChangeClick 4", "send zoomStartClick 1 Puzzle");
		play.Run("tap " + Tiles + "1", "send puzzleTap 1");
		Assert.Equal(0f, play.Find(Tiles + "1").transform.eulerAngles.z);
		play.Run("tap " + Tiles + "1 Puzzle", "send puzzleTap 1");
		// The turned angle is a float, so it is compared to three decimal places.
		Assert.Equal(90f, play.Find(Tiles + "1").transform.eulerAngles.z, 3);
		play.Run("tap " + Tiles + "19 Puzzle", "send puzzleTap 19");
		Assert.Equal(0f, play.Find(Tiles + "19").transform.eulerAngles.z);
		Assert.Equal("Stg02 row 0", play.Talk());
		// The box stays locked while the puzzle is unsolved.
		play.Run("send FrameTapSolo Stg02", "send zoomEndClick 1 Puzzle", "send zoomStartClick 1 Throne",
			"send zoomStartClick 1 Box", "send boxClick Open");
		Assert.Equal("asDoorLockSE", AudioSource.lastSound);
		Assert.False(play.Shown("goPanelZoom/ZmBox(Clone)", "Crystal(Clone)"));
	}
}
