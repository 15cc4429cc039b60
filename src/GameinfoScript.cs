using UnityEngine;

/// <summary>
/// Game progress shared by every scene: the stage being played, the ending flags, and the highest
/// cleared stage, saved in PlayerPrefs under "ClearFlg" (GameManager.baseStart reads that key).
/// </summary>
public static class GameinfoScript {
	public static int challengeStageNum = 1;

	public static bool bBadEndFlg = false;
	public static bool bNomalEnd1Flg = false;
	public static bool bNomalEnd2Flg = false;
	public static bool bTrueEndFlg = false;

	private static int recentClearStage = 0;

	public static int getClearStage() {
		return PlayerPrefs.GetInt("ClearFlg", 0);
	}

	public static void setClearStage(int stageNum) {
		PlayerPrefs.SetInt("ClearFlg", stageNum);
		recentClearStage = stageNum;
	}

	// 最後に記録したクリアステージ
	public static int getRecentClearStage() {
		return recentClearStage;
	}
}
