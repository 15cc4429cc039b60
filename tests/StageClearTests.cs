using UnityEngine;
using Xunit;

public class StageClearTests
{
	/// <summary>Each stage from its start, along its way (tests/runs), to its clear: progress saved, the clear screen loaded.</summary>
	[Theory]
	[InlineData(1)] [InlineData(2)] [InlineData(3)] [InlineData(4)] [InlineData(5)] [InlineData(6)] [InlineData(7)] [InlineData(8)] [InlineData(9)]
	public void AStagePlaysFromItsStartToItsClear(int stage)
	{
		var play = Play.Stage(stage).RunFile("stage" + stage.ToString("00") + ".txt");
		Assert.Equal("ClearScene", play.Host.SceneName);
		Assert.Equal(stage, PlayerPrefs.GetInt("ClearFlg"));
	}
}
