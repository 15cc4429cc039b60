/*
 * Plays stage 8 to check the alphabet lock of the angel shelf, the ice crack that only the hammer
 * breaks, and the blue pass zoom that another zoom clears and the lake pass click shows again.
 * Dial lets a test turn one alphabet dial down a given number of times in one call.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Stage08Tests
{
	static string[] Dial(int dial, int times)
	{
		// Returns an array, so the result can go straight into Run, as the chained Dial calls
		// below show.
		return Enumerable.Repeat("send inputLockPanelAlphabet " + dial + " down", times).ToArray();
	}

	[Fact]
	public void TheAngelShelfOpensOnlyToCOOL()
	{
		var play = Play.Stage(8).Run("send footerViewChangeClick 2", "send footerViewChangeClick 3",
			"send zoomStartClick 1 AngelUnder", "send angelShelfClick Open");
		var gm = play.Script<GameManager>();
		Assert.Equal("asDoorLockSE", AudioSource.lastSound);

		// C O O K: one letter short.
		play.Run(Dial(1, 2)).Run(Dial(2, 14)).Run(Dial(3, 14)).Run(Dial(4, 10));
		Assert.Equal("AlphabetK", play.Sprite("goPanelZoom/ZmLockOnAngel(Clone)/ImgNum4"));
		Assert.True(gm.bLockOnAngelLockFlg);

		play.Run(Dial(4, 1));
		Assert.False(gm.bLockOnAngelLockFlg);
		Assert.True(play.Shown("goPanelZoom", "SnowCrystal(Clone)"));
	}

	[Fact]
	public void OnlyTheHammerCracksTheIce()
	{
		// Bare hands, then the ice pick as found: the crack stays as it is.
		var play = Play.Stage(8).Run("send zoomStartClick 1 Bag", "send bagClick Open", "send zoomStartClick 1 Item5",
			"send itemGet Item5", "send zoomEndClick 1 Bag", "send footerViewChangeClick 7", "send footerViewChangeClick 6", "send crackClick");
		Assert.Equal("stg8_bg1_Hibi1", play.Sprite("goUIPanel/View1/Crack(Clone)"));
		play.Run("send itemChoiceOn 1 Item5", "send crackClick");
		Assert.Equal("asCrystalSE", AudioSource.lastSound);
		Assert.Equal("stg8_bg1_Hibi1", play.Sprite("goUIPanel/View1/Crack(Clone)"));

		// The hammer made (its zoom tapped once more: made once only); three blows break the ice
		// and show the blue ice; a fourth changes nothing.
		string[] upToCrack = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "runs", "stage08.txt"))
			.TakeWhile(l => l != "send crackClick").SelectMany(l => l == "send createHummer" ? new[] { l, l } : new[] { l }).ToArray();
		play = Play.Stage(8).Run(upToCrack).Run("send crackClick", "send crackClick", "send crackClick", "send crackClick");
		Assert.Equal("stg8_bg1_Hibi4", play.Sprite("goUIPanel/View1/Crack(Clone)"));
		Assert.True(play.Shown("goUIPanel/View1", "IceBlue(Clone)"));
	}

	[Fact]
	public void AnotherZoomClearsTheBluePassWhichThenShowsAgainWithItsLake()
	{
		var play = Play.Stage(8).RunFile("stage08.txt", "send zoomEndClick 1 LakePassBlue").Run("send zoomStartClick 1 Lake");
		Assert.False(play.Shown("goPanelZoom", "ZmLakePassBlue(Clone)"));
		play.Run("send itemChoiceOn 1 Item2", "send lakePassClick");
		Assert.True(play.Shown("goPanelZoom", "ZmLakePassBlue(Clone)"));
		Assert.True(play.Shown("goPanelZoom", "ZmLake(Clone)"));
	}
}
