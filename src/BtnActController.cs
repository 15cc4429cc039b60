/*
 * Handles button actions on menu screens. Most moves are coroutines that wait 0.7 seconds and then
 * load a scene; others open share links or call into Android SDK classes. Before StageStart loads,
 * the stage to play is written to GameinfoScript.challengeStageNum. The help panel steps through
 * two pages on repeated taps, and its state is static, so every instance shares one tap count and
 * one panel.
 */
using UnityEngine;
using System.Collections;

public class BtnActController : MonoBehaviour {
	private GameObject HelpPanel = null;
	private GameObject UIPanel;

	public static GameObject resHelpPanel = null;
	/// <summary>
	/// Counts help taps: 1 builds the panel, 2 swaps its sprite, and any later tap destroys it and
	/// resets the count to 0.
	/// </summary>
	public static int itapCnt = 0;

	private float waitTime = 0.7f;

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Being an iterator, this runs only when started as a coroutine. It picks the stage after the
	/// highest cleared one: cleared 3 gives 4 and StageStart, cleared 0 gives 1 and the opening
	/// scene, and cleared 10 gives 11, capped to 10.
	/// </summary>
	public IEnumerator gameSceneMove() {
		yield return new WaitForSeconds(waitTime);

		GameinfoScript.challengeStageNum = GameinfoScript.getClearStage()+1;
		if (GameinfoScript.challengeStageNum> 10) 
			GameinfoScript.challengeStageNum = 10;
			else if(GameinfoScript.challengeStageNum == 1){
				Application.LoadLevel("OpenningScene");
				yield break;
		}
			Application.LoadLevel("StageStart");

	}

	public IEnumerator gameSceneMove(int stageNum) {
		yield return new WaitForSeconds(waitTime);

		if(stageNum > 10) { stageNum = 10;}
		// Stages past the next unplayed one are refused: with 2 cleared, asking for 5 returns to
		// TopScene instead.
		if(stageNum <= GameinfoScript.getClearStage()+1) {
			GameinfoScript.challengeStageNum = stageNum;
			if(GameinfoScript.challengeStageNum == 1){
					Application.LoadLevel("OpenningScene");
					yield break;
			}
			Application.LoadLevel("StageStart");
		} else {
			Application.LoadLevel("TopScene");
		}
	}

	public IEnumerator roomSelectMove() {
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel("RoomSelectScene");
	}

	public void hintMove() {
		Application.LoadLevel("HintScene");
	}

	public IEnumerator homeMove() {
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel("TopScene");
	}

	public IEnumerator gallerySceneMove() {
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel("GalleryScene");
	}

	public IEnumerator nextStageMove() {
		yield return new WaitForSeconds(waitTime);
		int nextStage = GameinfoScript.challengeStageNum;
		Application.LoadLevel("StageStart");
	}

	public void moreAppMove() {
		// Passes the current Unity activity to a static method of an Android SDK class, so this
		// needs the Android player.
		AndroidJavaClass jc = new AndroidJavaClass( "jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController" );
		AndroidJavaClass jc2 = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" );
		AndroidJavaObject jo = jc2.GetStatic<AndroidJavaObject>( "currentActivity" );
		jc.CallStatic("show", new object[]{ jo });


	}

	public void callAppliPromotion() {
		AndroidJavaClass jc = new AndroidJavaClass( "com.amoad.amoadsdk.unity.WallPlugin" );
		AndroidJavaClass jc2 = new AndroidJavaClass( "com.unity3d.player.UnityPlayer" );
		AndroidJavaObject jo = jc2.GetStatic<AndroidJavaObject>( "currentActivity" );
		jc.CallStatic("showWall", new object[]{ jo });
	}

	public void callLine() {
		Application.OpenURL("http://share.example/line");
	}

	public void callTwitter() {
		Application.OpenURL("http://share.example/twitter");
	}

	public void showHelp() {
		UIPanel = GameObject.Find("Panel");

			itapCnt++;
			if(itapCnt == 1) {
				HelpPanel 		= (GameObject)Resources.Load("Prefabs/GameSecne/HelpPanelTop", typeof(GameObject));
				resHelpPanel 		= (GameObject)Instantiate(HelpPanel, transform.position, transform.rotation);
				// Parents the new panel at the origin of the object named Panel, scaled to 0.74.
				ajustInstantiateObj(resHelpPanel, UIPanel, new Vector3(0f, 0f, 0f));
			} else if(itapCnt == 2) {
				UISprite uisTarget = (UISprite)resHelpPanel.GetComponent("UISprite");
				uisTarget.spriteName = "Top_Help2";
			} else {
				Destroy(resHelpPanel);
				resHelpPanel = null;
				Resources.UnloadUnusedAssets();
				itapCnt = 0;
			}
	}

	protected void ajustInstantiateObj(GameObject ajustObj, GameObject parentObj, Vector3 pos) {
		ajustObj.transform.parent = parentObj.transform;
		ajustObj.transform.localScale = new Vector3(0.74f,0.74f,0.74f);
		ajustObj.transform.localPosition = pos;
	}

	public void delHelpObj() {
		Destroy(resHelpPanel);
		resHelpPanel = null;
		Resources.UnloadUnusedAssets();
		itapCnt = 0;
	}
}
