/*
 * Plays stage 6 to check that a wrong devil shelf code keeps the shelf shut and that the digits
 * stay set when the zoom is closed and opened again, so one more turn of dial 4 completes the
 * code.
 */
using UnityEngine;
using Xunit;

public class Stage06Tests
{
	[Fact]
	public void AWrongCodeKeepsTheDevilShelfShutAndItsDigitsStay()
	{
		var play = Play.Stage(6).Run("send footerViewChangeClick 2", "send footerViewChangeClick 3", "send zoomStartClick 1 DevilUnder",
			Play.Times(2, "send inputLockLeftPanel 1 down"), "send inputLockLeftPanel 2 down",
			Play.Times(6, "send inputLockLeftPanel 3 down"), Play.Times(8, "send inputLockLeftPanel 4 down"),
			"send devilShelfClick Open");
		Assert.Equal("Common row 14", play.Talk());
		Assert.Equal("asDoorLockSE", AudioSource.lastSound);

		play.Run("send FrameTapSolo Common", "send zoomEndClick 1 DevilUnder", "send zoomStartClick 1 DevilUnder");
		// Eight turns of dial 4 read as Number8.
		Assert.Equal("Number8", play.Sprite("goPanelZoom/ZmLockOnDevil(Clone)/ImgNum4"));
		play.Run("send inputLockLeftPanel 4 down");
		Assert.Equal("Common row 15", play.Talk());
		Assert.NotNull(play.Find("goPanelZoom/SnowCrystal(Clone)"));
	}
}
