using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void StartWithNothingClearedGoesThroughTheOpeningToStageOne()
	{
		var play = new Play().Run("send gameSceneMove", "wait 1");
		Assert.Equal("OpenningScene", play.Host.SceneName);
		Assert.Equal("asOpeningSE", AudioSource.music);
		play.Run("send nextStageMove", "wait 1");
		Assert.Equal("StageStart", play.Host.SceneName);
		Assert.NotNull(play.Script<Stage1>());
	}
}
