/*
 * Plays stage 5 through command strings and command files to check its locks. The shelves open
 * only when both dial counts are right at the moment a top zoom closes. The pole accepts only the
 * key joined from two halves and breaks an ice key. The right lock's four-digit code opens the
 * angel shelf.
 */
using UnityEngine;
using Xunit;

public class Stage05Tests
{
	[Fact]
	public void TheShelvesOpenOnlyWhenBothDialsAreRightAsATopZoomCloses()
	{
		var play = Play.Stage(5).Run("send footerViewChangeClick 2", "send footerViewChangeClick 3",
			"send zoomStartClick 1 AngelTop", Play.Times(3, "send angelCrystalClick"), "send zoomEndClick 1 AngelTop",
			"send zoomStartClick 1 DevilTop", Play.Times(5, "send devilCrystalClick"), "send zoomEndClick 1 DevilTop",
			"send zoomStartClick 1 AngelUnder", "send angelShelfClick Open");
		Assert.Equal("Common row 14", play.Talk());
		Assert.Equal("asDoorLockSE", AudioSource.lastSound);

		var manager = play.Script<GameManager>();
		play.Run("send FrameTapSolo Common", "send zoomEndClick 1 AngelUnder", "send zoomStartClick 1 DevilTop", "send devilCrystalClick");
		// After the sixth devil tap the lock still holds, because the dials are checked only when
		// the top zoom closes.
		Assert.True(manager.bLockOnAngelLockFlg);
		play.Run("send zoomEndClick 1 DevilTop");
		Assert.False(manager.bLockOnAngelLockFlg || manager.bLockOnDevilLockFlg);
		Assert.Equal("asShineSE", AudioSource.lastSound);
	}

	[Fact]
	public void OnlyTheJoinedKeyOpensThePoleAndAnIceKeyBreaksInIt()
	{
		var play = Play.Stage(5).RunFile("stage05.txt", "# The two halves make the key.");
		var manager = play.Script<GameManager>();
		play.Run("send itemChoiceOn 1 Item5", "send zoomStartClick 1 Item5", "send createKey", "send zoomEndClick 1 Item5");
		Assert.Equal("Iconitem_stg5_Key1", manager.uisItem5Icon.spriteName);

		play.Run("send footerViewChangeClick 2", "send footerViewChangeClick 1", "send itemGet Item1",
			"send footerViewChangeClick 2", "send zoomStartClick 1 Pole", "send itemChoiceOn 1 Item5", "send keyHoleClick");
		Assert.True(manager.bView2PoleLockFlg);
		// Slot 3 holds the ice key, which breaks in the keyhole and leaves the pole locked.
		play.Run("send itemChoiceOn 3 Item1", "send keyHoleClick");
		Assert.Equal("item_stg5_IceKeyBreak", manager.uisZmItem1Img.spriteName);
		Assert.Equal("asBreakSE", AudioSource.lastSound);
		Assert.True(manager.bView2PoleLockFlg);
	}

	[Fact]
	public void TheRightLocksCodeOpensTheAngelShelfAfterTheFirstIceKeyIsTaken()
	{
		var play = Play.Stage(5).Run("send itemGet Item1", "send zoomStartClick 1 LockOnAngel",
			Play.Times(6, "send inputLockRightPanel 1 down"), Play.Times(5, "send inputLockRightPanel 2 down"),
			Play.Times(9, "send inputLockRightPanel 3 down"), Play.Times(6, "send inputLockRightPanel 4 down"));
		Assert.Equal("Common row 15", play.Talk());
		Assert.False(play.Script<GameManager>().bLockOnAngelLockFlg);
	}
}
