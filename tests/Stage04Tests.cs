/*
 * Plays stage 4 through command strings to check three rules. The curtain counts only taps made
 * after the previous tap's motion, Nic's branch as first given neither reaches the yellow crystal
 * nor fits the queen shelf's hole, and after the pink crystal run the shelf stays open with no
 * lock zoom.
 */
using UnityEngine;
using Xunit;

public class Stage04Tests
{
	[Fact]
	public void TheCurtainCountsOnlyTapsAfterTheLastOnesMotion()
	{
		var play = Play.Stage(4).Run("send footerViewChangeClick 7", "send footerViewChangeClick 6",
			"send curtainClick", "send curtainClick", "send curtainClick", "wait 0.7");
		Assert.False(play.Shown("goUIPanel/View1", "goBlueCrystalPrefab(Clone)"));
		// Two more taps, each followed by a 0.7 wait, bring out the crystal that the quick taps
		// did not.
		play.Run("send curtainClick", "wait 0.7", "send curtainClick", "wait 0.7");
		Assert.True(play.Shown("goUIPanel/View1", "goBlueCrystalPrefab(Clone)"));
	}

	[Fact]
	public void NicsBranchReachesTheYellowCrystalOnlyLong_AndNoHoleTakesIt()
	{
		var play = Play.Stage(4).Run("send footerViewChangeClick 6", "send footerViewChangeClick 5",
			"send yellowCrystalClick", "send FrameTapSolo Stg04", "send footerViewChangeClick 6", "send footerViewChangeClick 7",
			"send footerViewChangeClick 1", "send talkNics", "send FrameTap", "send FrameTap", "send FrameTap");
		var gm = play.Script<GameManager>();
		Assert.True(gm.item6GetFlg);

		// The branch as it is (slot 1) is still too short.
		play.Run("send footerViewChangeClick 7", "send footerViewChangeClick 6", "send footerViewChangeClick 5",
			"send itemChoiceOn 1 Item6", "send yellowCrystalClick");
		Assert.Equal("Stg04 row 5", play.Talk());
		Assert.True(play.Shown("goUIPanel/View1", "goYellowCrystalPrefab(Clone)"));

		// A hole of the queen shelf refuses the branch.
		play.Run("send FrameTapSolo Stg04", "send footerViewChangeClick 4", "send footerViewChangeClick 3",
			"send zoomStartClick 1 QueenUnder", "send itemChoiceOn 1 Item6", "send centerHoleClick");
		Assert.Equal("Stg04 row 2", play.Talk());
		// The lock flag still set shows that the refusal left the shelf locked.
		Assert.True(gm.bLockOnQueenLockFlg);
	}

	[Fact]
	public void TakingThePinkCrystalLeavesTheQueenShelfOpen()
	{
		var play = Play.Stage(4).RunFile("stage04.txt", "send zoomEndClick 1 QueenUnder");
		Assert.False(play.Shown("goPanelZoom/ZmQueenUnder(Clone)", "ZmLockOnQueen(Clone)"));
		Assert.Equal("bg3_ZmShelfOpen", play.Sprite("goPanelZoom/ZmQueenUnder(Clone)/Cover"));
	}
}
