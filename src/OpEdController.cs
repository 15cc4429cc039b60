using UnityEngine;

public class OpEdController : MonoBehaviour {
	public GameObject goButtonNext;
	public GameObject goIllust;//イベントスチル

	protected UISprite IllustSprite;//文字差し替え用
	protected UIButtonMessage uibmButtonNext;//次へボタン
	protected GameObject masterObj;//演出用マスターオブジェクト
	protected GameManager gameManagerObj;//ゲームマネージャー


	void Awake() {
		// 各スクプリトをコンポーネント
		gameManagerObj = this.gameObject.GetComponent<GameManager>();
		IllustSprite = (UISprite)goIllust.GetComponent("UISprite");
		uibmButtonNext = (UIButtonMessage)goButtonNext.GetComponent("UIButtonMessage");
	}
	
	void Update () {

	}


	void Start () {

		// Checked in this order, so if several ending flags are set the first match wins: bad,
		// then normal 1, normal 2, true. After an ending the next button goes to the clear screen.
		uibmButtonNext.functionName = "clearSceneMove";
		if (GameinfoScript.bBadEndFlg) {
			AudioMng.instance.playBGM("asBadEndSE");
			IllustSprite.spriteName = "Text_EndBad";
		}else if (GameinfoScript.bNomalEnd1Flg) {
			AudioMng.instance.playBGM("asNormalEndSE");
			IllustSprite.spriteName = "Text_EndNormal1";
		}else if (GameinfoScript.bNomalEnd2Flg) {
			AudioMng.instance.playBGM("asNormalEndSE");
			IllustSprite.spriteName = "Text_EndNormal2";
		}else if (GameinfoScript.bTrueEndFlg) {
			AudioMng.instance.playBGM("asTrueEndSE");
			IllustSprite.spriteName = "Text_EndTrue";
		}else {
			AudioMng.instance.playBGM("asOpeningSE");
			uibmButtonNext.functionName = "nextStageMove";
		}
	}

	public void clearSceneMove() {
		Application.LoadLevel("ClearScene");
	}
}
