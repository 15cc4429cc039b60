using UnityEngine;
using Xunit;

public class Stage03Tests
{
	[Fact]
	public void OneHalfAloneNeitherCombinesNorOpensTheExit()
	{
		// Both halves held, up to the combine of the command file.
		var play = Play.Stage(3).RunFile("stage03.txt", "send itemChoiceOn 1 Item1");
		var gm = play.Script<GameManager>();

		// The left half zoomed with no other half chosen: a tap on it combines nothing.
		play.Run("send itemChoiceOn 1 Item1", "send zoomStartClick 1 Item1", "send coalescenceCrystal");
		Assert.False(gm.item3GetFlg);
		Assert.True(gm.item1IconObj != null);

		// The exit with a half chosen: locked, no clear.
		play.Run("send zoomEndClick 1 Item1", "send footerViewChangeClick 4", "send footerViewChangeClick 5",
			"send footerViewChangeClick 6", "send itemChoiceOn 1 Item1", "send view6DoorClick", "wait 4.2");
		Assert.False(gm.bStageClearFlg);
		Assert.Equal("Common row 9", play.Talk());
		Assert.Equal(2, PlayerPrefs.GetInt("ClearFlg"));
	}
}
