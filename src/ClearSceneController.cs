/*
 * Runs the stage-clear screen. Start picks one of four layouts from the ending flags in
 * GameinfoScript, shows each ending's gallery card once per save under a PlayerPrefs key, and then
 * clears every ending flag. Update and WaitForIt together pause the character's eye animation for
 * a random 6 to 10 seconds between runs. Each move method destroys the sparkle particle made in
 * Start before loading another scene; the coroutine moves also wait 0.5 seconds. Cards and the
 * opening object come from Resources, and the del methods destroy them and unload unused assets.
 */
using UnityEngine;
using System.Collections;
using System;

public class ClearSceneController : MonoBehaviour {
	public GameObject	goUIPanel;
	public GameObject bgObj;
	public GameObject messageObj;
	private GameObject 	goLoadPrefab = null;

	private UISprite bgSprite;
	private UISprite messageSprite;
	private float		bgAlphavalue = 1f;
	private int recentClearStage;

	// 背景
	public GameObject	goReloadBg;
	private UIWidget	UIWReloadBg;

	// 次のステージボタン
	public GameObject nexStageObj;
	private UISprite nexStageSprite;
	protected UIButtonMessage     uibmNexStage;

	private float waitTime = 0.5f;

	private GameObject goOpening = null;



	private GameObject goGalleryGetClear = null;
	private GameObject goGalleryGetClearImg = null;
	private UISprite uisGalleryGetClearImg = null;
	private GameObject goGalleryGetMessage = null;
	private UISprite uisGalleryGetMessage = null;

	private GameObject goTrueEndIllust = null;
	private GameObject goEndTitle = null;
	private UISprite uisEndTitle = null;

	private GameObject goGalleryGetClearButton = null;
	private GameButtonManager gbmGalleryGetClearButton = null;

	private GameObject goNics = null;
	private GameObject goNicsEye = null;
	private UISpriteAnimation uisaNicsEye = null;
	private GameButtonManager gbmNics = null;
	private GameObject goNicsHandRight = null;
	private GameObject goNicsHandLeft = null;
	protected float fBlinkTime = 0f;
	protected float fClearBlinkTime = 0.6f;

	private GameObject goPrticle = null;

	/// <summary>
	/// Lowers the alpha by 0.1 each frame from 1 until it goes negative, about 11 frames, then
	/// hides the background. bgAlphavalue is a field not reset here, so a second call skips
	/// straight to hiding.
	/// </summary>
	IEnumerator fadeOut() {
		UIWReloadBg = (UIWidget)goReloadBg.GetComponent("UIWidget");
		UIWReloadBg.color = new Color(1f, 1f, 1f, 1f);
		double waited = 0;
		while (bgAlphavalue >= 0f) {
			waited += Time.deltaTime;
			bgAlphavalue -= 0.1f;
			UIWReloadBg.color = new Color(1f, 1f, 1f, bgAlphavalue);
			yield return 0;
		}
		goReloadBg.SetActive(false);
	}

	// Use this for initialization
	void Start () {
		// The sparkle particle stays under the UI panel for the whole screen, and every scene move
		// below destroys it first.
		goLoadPrefab 		= (GameObject)Resources.Load("Prefabs/GameSecne/Prticle_kiraraClear", typeof(GameObject));
		goPrticle 		= (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
		ajustInstantiateObj(goPrticle, goUIPanel, new Vector3(0f, 0f, 0f));

		goEndTitle = goUIPanel.transform.FindChild("EndTitle").gameObject;
		uisEndTitle = (UISprite)goEndTitle.GetComponent("UISprite");

		goNics = goUIPanel.transform.FindChild("Nics").gameObject;
		goNicsEye = goNics.transform.FindChild("SnowManEyes").gameObject;
		uisaNicsEye = (UISpriteAnimation)goNicsEye.GetComponent("UISpriteAnimation");
		gbmNics = (GameButtonManager)goNics.GetComponent("GameButtonManager");

		// バッドエンド
		if(GameinfoScript.bBadEndFlg == true) {
			AudioMng.instance.playBGM("asBadEndSE");

			// イラストカード
			if(PlayerPrefs.GetInt("iGalleryNo11", 0) != 1) {
				// イラストカードゲットの処理
				// prefabの再読システム
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GalleryScene/GalleryGet", typeof(GameObject));
				// Reached only while the iGalleryNo11 key is not 1, since GetInt defaults to 0.
				// The key is set to 1 just below, so this card appears once per save. Unlike cards
				// 12 and 13, it keeps the prefab's own image and message sprites.
				goGalleryGetClear 	= (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj(goGalleryGetClear, goUIPanel, new Vector3(0f, 0f, 0f));
				PlayerPrefs.SetInt("iGalleryNo11", 1);
				goGalleryGetClearButton = goGalleryGetClear.transform.FindChild("Button").gameObject;
				gbmGalleryGetClearButton = (GameButtonManager)goGalleryGetClearButton.GetComponent("GameButtonManager");
				gbmGalleryGetClearButton.selfFlg = false;
				AudioMng.instance.playSE("asItemGetSE");
			}
			messageObj.SetActive(false);

			goEndTitle.SetActive(true);
			uisEndTitle.spriteName = "EndBad_Text04";

			// The next-stage button becomes a retry: its UIButtonMessage now calls nextStageMove,
			// which reloads StageStart with challengeStageNum unchanged.
			nexStageSprite = (UISprite)nexStageObj.GetComponent("UISprite");
			nexStageSprite.spriteName = "Button_ReTry";
			uibmNexStage = (UIButtonMessage)nexStageObj.GetComponent("UIButtonMessage");
			uibmNexStage.functionName = "nextStageMove";
		} else if(GameinfoScript.bNomalEnd1Flg == true || GameinfoScript.bTrueEndFlg == true) {
			// ノーマルエンド1
			if(GameinfoScript.bNomalEnd1Flg == true) {
				// イラストカード
				AudioMng.instance.playBGM("asNormalEndSE");
				// Same once-per-save card award as the bad end, with the prefab's image and
				// message switched to card 12.
				if(PlayerPrefs.GetInt("iGalleryNo12", 0) != 1) {
					// prefabの再読システム
					goLoadPrefab = (GameObject)Resources.Load("Prefabs/GalleryScene/GalleryGet", typeof(GameObject));
					goGalleryGetClear 	= (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
					ajustInstantiateObj(goGalleryGetClear, goUIPanel, new Vector3(0f, 0f, 0f));
					PlayerPrefs.SetInt("iGalleryNo12", 1);
					goGalleryGetClearImg = goGalleryGetClear.transform.FindChild("Img").gameObject;
					uisGalleryGetClearImg = (UISprite)goGalleryGetClearImg.GetComponent("UISprite");
					uisGalleryGetClearImg.spriteName = "CardGallery_12";
					goGalleryGetMessage = goGalleryGetClear.transform.FindChild("Message").gameObject;
					uisGalleryGetMessage = (UISprite)goGalleryGetMessage.GetComponent("UISprite");
					uisGalleryGetMessage.spriteName = "GalleryGetText_12";
					goGalleryGetClearButton = goGalleryGetClear.transform.FindChild("Button").gameObject;
					gbmGalleryGetClearButton = (GameButtonManager)goGalleryGetClearButton.GetComponent("GameButtonManager");
					gbmGalleryGetClearButton.selfFlg = false;
					AudioMng.instance.playSE("asItemGetSE");
				}
			}

			// トゥルーエンド
			else if(GameinfoScript.bTrueEndFlg == true) {
				// Plays the true-end music, then shows card 13 once under the iGalleryNo13 key,
				// the same way the normal end handles card 12.
				AudioMng.instance.playBGM("asTrueEndSE");
				// イラストカード
				if(PlayerPrefs.GetInt("iGalleryNo13", 0) != 1) {
					// prefabの再読システム
					goLoadPrefab = (GameObject)Resources.Load("Prefabs/GalleryScene/GalleryGet", typeof(GameObject));
					goGalleryGetClear 	= (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
					ajustInstantiateObj(goGalleryGetClear, goUIPanel, new Vector3(0f, 0f, 0f));
					PlayerPrefs.SetInt("iGalleryNo13", 1);
					goGalleryGetClearImg = goGalleryGetClear.transform.FindChild("Img").gameObject;
					uisGalleryGetClearImg = (UISprite)goGalleryGetClearImg.GetComponent("UISprite");
					uisGalleryGetClearImg.spriteName = "CardGallery_13";
					goGalleryGetMessage = goGalleryGetClear.transform.FindChild("Message").gameObject;
					uisGalleryGetMessage = (UISprite)goGalleryGetMessage.GetComponent("UISprite");
					uisGalleryGetMessage.spriteName = "GalleryGetText_13";
					goGalleryGetClearButton = goGalleryGetClear.transform.FindChild("Button").gameObject;
					gbmGalleryGetClearButton = (GameButtonManager)goGalleryGetClearButton.GetComponent("GameButtonManager");
					gbmGalleryGetClearButton.selfFlg = false;
					AudioMng.instance.playSE("asItemGetSE");
				}
			}
			messageObj.SetActive(false);

			goEndTitle.SetActive(true);
			uisEndTitle.spriteName = "End_Text";
			// Both endings have no next stage: the button is hidden, and the character, share
			// buttons and gallery button move to fixed local positions.
			nexStageObj.SetActive(false);
			goNics.transform.localPosition = new Vector3(-208f, -10f, 0f);
			GameObject goButtons = goUIPanel.transform.FindChild("Buttons").gameObject;
			GameObject goLine = goButtons.transform.FindChild("Line").gameObject;
			goLine.transform.localPosition = new Vector3(223f, -315f, 0f);
			GameObject goTwitter = goButtons.transform.FindChild("Twitter").gameObject;
			goTwitter.transform.localPosition = new Vector3(145f, -315f, 0f);
			GameObject goGalley = goButtons.transform.FindChild("Galley").gameObject;
			goGalley.transform.localPosition = new Vector3(0f, -2f, 0f);
			// The gallery button's TweenPosition is switched off so only the iTween below moves
			// it, bobbing 10 units down and back, one second each way.
			TweenPosition tGalley = (TweenPosition)goGalley.GetComponent("TweenPosition");
			tGalley.enabled = false;
			iTween.MoveTo(goGalley, iTween.Hash("y", goGalley.transform.localPosition.y - 10, "easeType", "linear", "looptype",iTween.LoopType.pingPong, "isLocal", true,"time",1.0));
		} else {
			// imro広告
			AdsManager.Instance.StartCoroutine("ImobileFullScreenVIew");
			AudioMng.instance.playSE("asStageClearSE");
		}

		recentClearStage = GameinfoScript.getRecentClearStage();
		// The flags are cleared only after the branch above has read them. A later load of this
		// scene shows the plain clear unless something sets a flag again.
		GameinfoScript.bBadEndFlg = false;
		GameinfoScript.bNomalEnd1Flg = false;
		GameinfoScript.bNomalEnd2Flg = false;
		GameinfoScript.bTrueEndFlg = false;
	}

	void Update() {
		// Without the eye object, the blink timer never advances.
		if(goNicsEye) {
			fBlinkTime += Time.deltaTime;
			// WaitForIt sets fBlinkTime back by its wait before its first yield, so this check
			// passes again 0.6 seconds after the animation is enabled again.
			if(fBlinkTime > fClearBlinkTime) {
				StartCoroutine("WaitForIt", uisaNicsEye);
			}
		}
	}

	/// <summary>
	/// Runs synchronously up to its first yield, so fBlinkTime is already negative by the next
	/// Update check. Example: a draw of 8 sets it to -8, the animation stops and rewinds, and it is
	/// re-enabled 8 seconds later, when Update's count has climbed back to about 0.
	/// </summary>
	IEnumerator WaitForIt(UISpriteAnimation uisaTarget) {
		if(!uisaTarget) { yield break; }
		float fWaitTime = UnityEngine.Random.Range(6f, 10f);
		fBlinkTime = -fWaitTime;
		uisaTarget.enabled = false;
		uisaTarget.Reset();
		yield return new WaitForSeconds(fWaitTime);
		// A destroyed Unity object tests false, so this stops the coroutine if the animation was
		// destroyed during the wait.
		if(!uisaTarget) { yield break; }
		uisaTarget.enabled = true;
	}

	private void delOpeningObj() {
		Destroy(goOpening);
		goOpening = null;
		Resources.UnloadUnusedAssets();

		// The NomalEnd1Show key limits this card to the first normal end 1 per save. The ending
		// flags are cleared afterwards whether or not the card was shown.
		int iNomalEnd1Show = PlayerPrefs.GetInt("NomalEnd1Show", 0);

		// イラストカードゲットの処理
		if(GameinfoScript.bNomalEnd1Flg == true && iNomalEnd1Show == 0) {
			AudioMng.instance.playSE("asItemGetSE");
			PlayerPrefs.SetInt("NomalEnd1Show", 1);
			GameinfoScript.bNomalEnd1Flg = false;
			goLoadPrefab = (GameObject)Resources.Load("Prefabs/GalleryScene/GalleryGet", typeof(GameObject));
			goGalleryGetClear 	= (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj(goGalleryGetClear, goUIPanel, new Vector3(0f, 0f, 0f));
		}

		if(GameinfoScript.bTrueEndFlg == true) {
		}
		GameinfoScript.bBadEndFlg = false;
		GameinfoScript.bNomalEnd1Flg = false;
		GameinfoScript.bNomalEnd2Flg = false;
		GameinfoScript.bTrueEndFlg = false;
	}

	/// <summary>
	/// Closes the gallery card, releases its assets and plays the stage-clear sound in its place.
	/// </summary>
	private void delGalleryGetObj() {
		Destroy(goGalleryGetClear);
		goGalleryGetClear = null;
		Resources.UnloadUnusedAssets();
		AudioMng.instance.playSE("asStageClearSE");
	}

	/// <summary>
	/// Parents an instantiated prefab under the given panel at unit scale and the given local
	/// position. Both the particle and the cards are placed this way.
	/// </summary>
	public void ajustInstantiateObj(GameObject ajustObj, GameObject parentObj, Vector3 pos) {
		ajustObj.transform.parent = parentObj.transform;
		ajustObj.transform.localScale = new Vector3(1f, 1f, 1f);
		ajustObj.transform.localPosition = pos;
	}

	/// <summary>
	/// Unlike the other moves, this loads TopScene at once with no wait, after playing the button
	/// sound and unloading assets.
	/// </summary>
	public void homeMove() {
		AudioMng.instance.playSE("asButtonSE");
		Destroy(goPrticle);
		goPrticle = null;
		Resources.UnloadUnusedAssets();
		Application.LoadLevel("TopScene");
	}

	public IEnumerator roomSelectMove() {
		Destroy(goPrticle);
		goPrticle = null;
		AudioMng.instance.playSE("asButtonSE");
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel("RoomSelectScene");
	}

	public IEnumerator gallerySceneMove() {
		Destroy(goPrticle);
		goPrticle = null;
		yield return new WaitForSeconds(waitTime);
		Application.LoadLevel("GalleryScene");
	}

	/// <summary>
	/// Also serves as the bad end's retry action: StageStart loads with whatever challengeStageNum
	/// already holds.
	/// </summary>
	public IEnumerator nextStageMove() {
		Destroy(goPrticle);
		goPrticle = null;
		yield return new WaitForSeconds(waitTime);
		int nextStage = GameinfoScript.challengeStageNum;
		Application.LoadLevel("StageStart");
	}
}
