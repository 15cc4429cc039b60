using System.Linq;
using UnityEngine;
using Xunit;

public class Stage07Tests
{
	static string[] Tile(int n, string tag = " Puzzle")
	{
		return new[] { "tap goPanelZoom/ZmPuzzle(Clone)/Puzzle" + n + tag, "send puzzleTap " + n };
	}

	[Fact]
	public void TheThroneAndTheMirrorWaitForTheLightPuzzle()
	{
		// Before the puzzle: the throne stays shut, a touch off the tiles lights nothing, the
		// diary without the mirror shows no letters.
		var play = Play.Stage(7).Run("send footerViewChangeClick 2", "send footerViewChangeClick 3", "send footerViewChangeClick 4",
			"send zoomStartClick 1 Throne", "send chairClick Open");
		Assert.False(play.Shown("goPanelZoom", "ZmChairOpen(Clone)"));
		play.Run("send zoomEndClick 1 Throne", "send zoomStartClick 1 PoleLeft").Run(Tile(1, ""));
		Assert.Null(play.Sprite("goPanelZoom/ZmPuzzle(Clone)/Puzzle2"));
		play.Run("send zoomEndClick 1 PoleLeft", "send footerViewChangeClick 5", "send hintClick");
		Assert.False(play.Shown("goPanelZoom", "ZmHintMirror(Clone)"));

		// Tiles 1, 7, 10, 16 light all sixteen; the throne gives the mirror; with it the diary
		// shows the letters.
		play = Play.Stage(7).RunFile("stage07.txt", "send zoomEndClick 1 HintMirror");
		Assert.True(play.Script<GameManager>().item1GetFlg);
		Assert.True(play.Shown("goPanelZoom", "ZmHintMirror(Clone)"));
	}

	[Fact]
	public void ThePoleOpensOnlyToTheLettersEOXH()
	{
		var play = Play.Stage(7).Run("send footerViewChangeClick 2", "send zoomStartClick 1 Pole", "send poleClick Open");
		var gm = play.Script<GameManager>();
		Assert.Equal("asDoorLockSE", AudioSource.lastSound);

		// E O X G: one letter short.
		play.Run(Enumerable.Repeat("send inputLockPanel 1 down", 4).Concat(Enumerable.Repeat("send inputLockPanel 2 down", 14))
			.Concat(Enumerable.Repeat("send inputLockPanel 3 down", 23)).Concat(Enumerable.Repeat("send inputLockPanel 4 down", 6)).ToArray());
		Assert.True(gm.bView2PoleLockFlg);
		Assert.False(play.Shown("goPanelZoom", "SnowCrystal(Clone)"));

		play.Run("send inputLockPanel 4 down");
		Assert.False(gm.bView2PoleLockFlg);
		Assert.True(play.Shown("goPanelZoom", "SnowCrystal(Clone)"));
	}
}
