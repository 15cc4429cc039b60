// The title, room select, opening/ending and clear screens, and the scripts that sit on prefabs.
using System.Linq;
using UnityEngine;
using Xunit;

public class ScreenTests
{
	/// <summary>
	/// Names of the active children under path; a child with a UISprite gets a space and its sprite
	/// name added, so a bare trailing space still marks a sprite.
	/// </summary>
	static string[] Children(Play play, string path)
	{
		Transform t = play.Find(path).transform;
		return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i)).Where(c => c.gameObject.activeSelf)
			.Select(c => c.name + (c.GetComponent<UISprite>() != null ? " " + c.GetComponent<UISprite>().spriteName : "")).ToArray();
	}

	[Fact]
	public void TheTitleAsksForItsAdsAndStartsThroughTheOpeningToStageOne()
	{
		var play = new Play();
		// Output is compared with \r removed so the check holds whatever newline the writer uses.
		Assert.Contains("Ads: icon view on 0\nAds: full screen", play.Output.ToString().Replace("\r", ""));
		play.Run("send gameSceneMove", "wait 1");
		Assert.Equal("OpenningScene", play.Host.SceneName);
		Assert.Equal("asOpeningSE", AudioSource.music);
		play.Run("tap goButtonNext", "wait 1");
		Assert.Equal("StageStart", play.Host.SceneName);
		// Script<T> looks on the host's root object, so a Stage1 there means stage one's script
		// was set up.
		Assert.NotNull(play.Script<Stage1>());
	}

	[Fact]
	public void ContinueGoesToTheNextUnplayedStageUpToTen()
	{
		// Stage(4) clears 3 and opens stage 4; with 10 cleared, gameSceneMove still opens stage
		// 10, not 11.
		Assert.NotNull(Play.Stage(4).Script<Stage4>());
		Assert.NotNull(new Play(10).Run("send gameSceneMove", "wait 1").Script<Stage10>());
	}

	[Fact]
	public void TheTitleHelpShowsSwapsAndClosesAndOpensAgainAfterDelHelpObj()
	{
		var play = new Play().Run("send showHelp");
		Assert.Equal(new[] { "HelpPanelTop(Clone) " }, Children(play, "Panel"));
		// The second showHelp swaps the sprite to the second page, and a third leaves Panel with
		// no active child.
		play.Run("send showHelp");
		Assert.Equal("Top_Help2", play.Sprite("Panel/HelpPanelTop(Clone)"));
		play.Run("send showHelp");
		Assert.Empty(Children(play, "Panel"));
		// After delHelpObj, two more showHelp calls reach the second page again.
		play.Run("send showHelp", "send delHelpObj", "send showHelp", "send showHelp");
		Assert.Equal("Top_Help2", play.Sprite("Panel/HelpPanelTop(Clone)"));
	}

	[Fact]
	public void RoomSelectOpensTheClearedRoomsAndTheNextOne()
	{
		var play = new Play(3).Run("send roomSelectMove", "wait 1");
		// With 3 cleared, rooms 1 to 4 are open buttons and the other six of the ten are locked.
		string[] rooms = Children(play, "ScrolItemGrid1");
		Assert.Equal(new[] { "OpenButton(Clone) StageSelect_01", "OpenButton(Clone) StageSelect_02", "OpenButton(Clone) StageSelect_03",
			"OpenButton(Clone) StageSelect_04" }, rooms.Take(4));
		Assert.All(rooms.Skip(4), r => Assert.StartsWith("ButtounLock(Clone)", r));
		Assert.Equal(10, rooms.Length);
		play.Run("tap ScrolItemGrid1/OpenButton(Clone)[3]", "wait 1");
		Assert.NotNull(play.Script<Stage3>());
		// Asking for stage 5, past the open rooms, leaves the game on TopScene.
		play.Run("send homeMove", "send roomSelectMove", "wait 1", "send gameSceneMove 5", "wait 1");
		Assert.Equal("TopScene", play.Host.SceneName);
		play.Run("send roomSelectMove", "wait 1", "send homeMove");
		Assert.Equal("TopScene", play.Host.SceneName);
	}

	[Fact]
	public void TheOtherMovesAndTheShareAndAppButtons()
	{
		var play = new Play().Run("send gallerySceneMove", "wait 1");
		Assert.Equal("GalleryScene", play.Host.SceneName);
		// The scene command loads TopScene directly, so each move starts from the title.
		play.Run("scene TopScene", "send hintMove");
		Assert.Equal("HintScene", play.Host.SceneName);
		play.Run("scene TopScene", "send nextStageMove", "wait 1", "scene TopScene", "send roomSelectMove", "wait 1", "send homeMove");
		Assert.Equal("TopScene", play.Host.SceneName);
		// The share and app buttons are checked only by the lines they write to the output.
		play.Run("send callLine", "send callTwitter", "send moreAppMove", "send callAppliPromotion");
		string output = play.Output.ToString();
		Assert.Contains("OpenURL http://share.example/line", output);
		Assert.Contains("OpenURL http://share.example/twitter", output);
		Assert.Contains("GameFeatAppController.show(com.unity3d.player.UnityPlayer.currentActivity)", output);
		Assert.Contains("WallPlugin.showWall(com.unity3d.player.UnityPlayer.currentActivity)", output);
	}

	[Fact]
	public void EachEndingHasItsMusicAndTextAndItsNextButtonGoesToTheClearScreen()
	{
		var play = new Play();
		foreach (var (flag, music, text) in new[] { ("bad", "asBadEndSE", "Text_EndBad"), ("normal1", "asNormalEndSE", "Text_EndNormal1"),
			("normal2", "asNormalEndSE", "Text_EndNormal2"), ("true", "asTrueEndSE", "Text_EndTrue") })
		{
			// Exactly one ending flag is set on each pass; the opening scene picks its music and
			// illustration from it, and both normal endings share one music.
			GameinfoScript.bBadEndFlg = flag == "bad";
			GameinfoScript.bNomalEnd1Flg = flag == "normal1";
			GameinfoScript.bNomalEnd2Flg = flag == "normal2";
			GameinfoScript.bTrueEndFlg = flag == "true";
			play.Run("scene OpenningScene");
			Assert.Equal(music, AudioSource.music);
			Assert.Equal(text, play.Sprite("goIllust"));
		}
		// The last pass left the true ending loaded; its next button leads to the clear screen's
		// end title.
		play.Run("tap goButtonNext");
		Assert.Equal("ClearScene", play.Host.SceneName);
		Assert.Equal("End_Text", play.Sprite("goUIPanel/EndTitle"));
	}

	[Fact]
	public void ThePlainClearScreenShowsAnAdAndPlaysTheClearSound()
	{
		// Play's constructor clears every ending flag, so this is the clear screen of a plain
		// stage.
		var play = new Play().Run("scene ClearScene");
		Assert.EndsWith("Ads: full screen\n", play.Output.ToString().Replace("\r", ""));
		Assert.Equal("asStageClearSE", AudioSource.lastSound);
		play.Run("send nextStageMove", "wait 1");
		Assert.Equal("StageStart", play.Host.SceneName);
	}

	[Fact]
	public void AnEndingsCardIsGivenOnlyOnce()
	{
		var play = new Play();
		foreach (string card in new[] { "12", "13" })
		{
			// Normal ending 1 gives card 12 and the true ending gives card 13.
			GameinfoScript.bNomalEnd1Flg = card == "12";
			GameinfoScript.bTrueEndFlg = card == "13";
			play.Run("scene ClearScene");
			Assert.Equal("CardGallery_" + card, play.Sprite("goUIPanel/GalleryGet(Clone)/Img"));
			Assert.Equal(1, PlayerPrefs.GetInt("iGalleryNo" + card));
			Assert.False(play.Find("nexStageObj").activeSelf);
			// Vectors are compared by their printed form rather than by Vector3 equality.
			Assert.Equal(new Vector3(-208f, -10f, 0f).ToString(), play.Find("goUIPanel/Nics").transform.localPosition.ToString());
			// The flags are set again so the second load sees the same ending; this time the card
			// is not offered.
			GameinfoScript.bNomalEnd1Flg = card == "12";
			GameinfoScript.bTrueEndFlg = card == "13";
			play.Run("scene ClearScene");
			Assert.DoesNotContain(Children(play, "goUIPanel"), c => c.StartsWith("GalleryGet"));
		}
	}

	[Fact]
	public void TheBadEndGivesItsCardAndARetryButton()
	{
		var play = new Play();
		GameinfoScript.bBadEndFlg = true;
		play.Run("scene ClearScene");
		Assert.Equal(1, PlayerPrefs.GetInt("iGalleryNo11"));
		Assert.Equal("EndBad_Text04", play.Sprite("goUIPanel/EndTitle"));
		Assert.Equal("Button_ReTry", play.Sprite("nexStageObj"));
		Assert.Equal("nextStageMove", play.Find("nexStageObj").GetComponent<UIButtonMessage>().functionName);
		// Loading the clear screen clears the bad end flag.
		Assert.False(GameinfoScript.bBadEndFlg);
	}

	[Fact]
	public void TheScriptsOnPrefabsWork()
	{
		// Screen size is static and tests run one at a time, so it is set only while these scripts
		// start and is put back afterwards for the tests that follow.
		Screen.width = 1080; Screen.height = 2160;
		var play = new Play().Run("add Root UIRoot", "add Root NGUIUtilScalableUIRoot", "add Queue/Child RenderFrontThanNGUI",
			"add Queue RenderFrontThanNGUI", "add Arrow Arrow", "add Sounds AudioManager", "wait 0.25");
		Screen.width = 640; Screen.height = 960;
		UIRoot root = play.Find("Root").GetComponent<UIRoot>();
		Assert.Equal(1280, root.manualHeight);
		Assert.Equal(UIRoot.Scaling.FixedSize, root.scalingStyle);
		Assert.Equal(4000, play.Find("Queue").GetComponent<Renderer>().material.renderQueue);
		Assert.Equal(4000, play.Find("Queue/Child").GetComponent<Renderer>().material.renderQueue);
		// After a quarter second the arrow's y lies in this band.
		Assert.InRange(play.Find("Arrow").transform.localPosition.y, -15f, -5f);
		Assert.Same(play.Find("Sounds").GetComponent<AudioManager>(), AudioManager.instance);
	}
}
