// Test helper: a new start of the game through the host, as a fresh run of the program would
// be, with the commands' output kept for reading.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	public readonly StringWriter Output = new StringWriter();
	public readonly Host Host;

	public Play(int clearedStages = 0)
	{
		Player.output = Output;
		GameinfoScript.challengeStageNum = 1;
		GameinfoScript.bBadEndFlg = GameinfoScript.bNomalEnd1Flg = GameinfoScript.bNomalEnd2Flg = GameinfoScript.bTrueEndFlg = false;
		BtnActController.itapCnt = 0;
		BtnActController.resHelpPanel = null;
		Host = new Host();
		if (clearedStages > 0) PlayerPrefs.SetInt("ClearFlg", clearedStages);
	}

	/// <summary>Runs command lines, and fails on any exception or error the engine reported.</summary>
	public Play Run(params string[] lines)
	{
		foreach (string line in lines.SelectMany(l => l.Split('\n'))) Host.Run(line);
		Assert.Empty(Player.errors);
		return this;
	}

	/// <summary>Runs a command file of tests/runs, or its lines before the line given.</summary>
	public Play RunFile(string name, string until = null)
	{
		return Run(File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "runs", name)).TakeWhile(l => l != until).ToArray());
	}

	public static string Times(int n, string line) { return string.Join("\n", Enumerable.Repeat(line, n)); }

	/// <summary>The open talk's text.</summary>
	public string Talk() { return Find("goUIPanel/goSerifPrefab(Clone)/Text").GetComponent<UILabel>().text; }

	/// <summary>Whether PATH shows an active child NAME (Find would make a missing one on a placeholder).</summary>
	public bool Shown(string path, string name)
	{
		Transform t = Find(path).transform;
		return Enumerable.Range(0, t.childCount).Select(t.GetChild).Any(c => c.name == name && c.gameObject.activeSelf);
	}

	/// <summary>A stage started from the title, the stages before it cleared.</summary>
	public static Play Stage(int stage)
	{
		return new Play(stage - 1).Run("send gameSceneMove", "wait 1");
	}

	public GameObject Find(string path) { return Host.Find(path, false); }

	public string Sprite(string path) { return Find(path).GetComponent<UISprite>().spriteName; }

	public T Script<T>() where T : Component { return Host.Root.GetComponent<T>(); }
}
