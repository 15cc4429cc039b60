/*
 * Runs one puzzle stage. It marks itself as challenge stage 6, then creates and removes crystal,
 * lock and relief prefabs as the player moves between numbered views and opens or closes zoomed
 * close-ups. Most handlers first call the matching base method on the GameManager on the same
 * GameObject and then add stage-specific steps, parenting new objects under goPanelView1 or
 * goPanelZoom. Each spawned object lives in a field that is destroyed and set to null when its
 * screen is left, and the null checks on those fields stop duplicates from being spawned. Closing
 * some letter close-ups reopens their parent zoom through zoomStartClick, and view6DoorClick is a
 * coroutine that spends the held item and sets the stage-clear flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Stage6 : MonoBehaviour
{
	/// <summary>
	/// Each letter has a crystal shown in a view or zoom (goCrystal*) and a separate close-up
	/// (goZmCrystal*); every one is destroyed and nulled when its screen closes, so null means not
	/// currently spawned.
	/// </summary>
	GameObject goCrystalE;
	GameObject goZmCrystalE;
	GameObject goCrystalI;
	GameObject goZmCrystalI;
	GameObject goCrystalN;
	GameObject goZmCrystalN;
	/// <summary>
	/// Crystal_O placed on view 4, kept apart from goCrystalO, which holds the ZmCrystal_O spawned
	/// inside the Throne zoom.
	/// </summary>
	GameObject goCrystalOOnView;
	GameObject goCrystalO;
	GameObject goZmCrystalO;
	GameObject goCrystalS;
	GameObject goZmCrystalS;
	GameObject goCrystalT;
	GameObject goZmCrystalT;
	GameObject goCrystalX;
	GameObject goZmCrystalX;
	GameObject goCrystalW;
	GameObject goZmCrystalW;

	/// <summary>
	/// Root GameObject of this object's hierarchy, resolved in Awake.
	/// </summary>
	protected GameObject masterObj;
	/// <summary>
	/// GameManager on this same GameObject; almost every handler goes through it, so it must be
	/// attached alongside this component.
	/// </summary>
	protected GameManager gameManagerObj;

	/// <summary>
	/// SnowCrystal shown in the DevilUnder zoom while the shelf is open and Item1 is not yet taken;
	/// openLockOnQueen also stores its spawned crystal here.
	/// </summary>
	public GameObject goCrystal;
	public GameObject goItem6NewAtlasPrefab;
	UIAtlas newItem6Atlas;
	/// <summary>
	/// goReliefRightPass is the PoleRight zoom version; goReliefRightPassOnView is the copy placed
	/// on view 4 and removed on views 3 and 5.
	/// </summary>
	GameObject goReliefRightPassPrefab;
	GameObject goReliefRightPass;
	GameObject goReliefRightPassOnView;

	/// <summary>
	/// Lock close-ups are hidden rather than destroyed when another zoom opens, so their dial
	/// sprites survive; goZmLockOnDevil is destroyed only when the DevilUnder zoom ends.
	/// </summary>
	GameObject goZmLockOnDevil;
	GameObject goZmLockOnAngel;
	GameObject goZmLockOnQueen;

	bool bView6TalkFlg;
	/// <summary>
	/// Both zoom flags are reset to false at the start of itemGet and zoomEndClick.
	/// </summary>
	bool bItem4ZoomFlg;
	bool bItem6ZoomFlg;
	bool bCurtainTapFlg;
	int iCurtainTapNum;
	bool bBuleCrystalDropFlg;
	bool bLongBranchFlg;
	bool bUnReachFlg;
	/// <summary>
	/// openLockOnQueen opens only when all three crystal-take flags are true.
	/// </summary>
	bool bRedCrystalTakeFlg;
	bool bYellowCrystalTakeFlg;
	bool bBlueCrystalTakeFlg;


	/// <summary>
	/// Reused buffer in the button-argument format {zoom number as text, zoom name}, handed to
	/// zoomStartClick when one handler opens another zoom.
	/// </summary>
	string[] zoomArr;
	int[] puzzleNumArr;

	//移動がOKかどうか
	bool bMoveOKFlg = true; //防止 
	/// <summary>
	/// Four-character codes compared with the four dial digits joined as text; for example, left
	/// dials 2, 1, 6, 9 build "2169" and match strLockWordLeft.
	/// </summary>
	string strLockWordLeft = "2169";
	string strLockWordRight = "6596";

	/// <summary>
	/// Order matters: gameManagerObj must be fetched before baseAwake runs, and the stage number is
	/// written both to the static GameinfoScript and to the manager.
	/// </summary>
	void Awake(){
		//自身をルート化して取得
		masterObj = this.gameObject.transform.root.gameObject;
		// GetComponent is called on this GameObject, not on masterObj, so the GameManager must sit
		// beside this script.
		gameManagerObj = this.gameObject.GetComponent<GameManager> ();
		//初期化
		gameManagerObj.baseAwake();

		//登録、読込番号指定　（ここに記載）
		GameinfoScript.challengeStageNum = 6;
		// The same value 6 as challengeStageNum, kept in the manager's own field.
		gameManagerObj.iChalengeStage = 6;
	}

	/// <summary>
	/// Runs baseStart first, then stage settings: two hint pages starting at hint index 15.
	/// </summary>
	void Start(){
		gameManagerObj.baseStart();
		gameManagerObj.iHintMaxPage = 2;
		gameManagerObj.iHintStartIndex = 15;

		//view情報
		gameManagerObj.keyFlg = true; //遷移も含めどこのView読み込んでも表示している限りは必ず開始させる

		// goPanelView1 must be found first, because goBag, goDoor and every later
		// ajustInstantiateObj on the view panel depend on it.
		gameManagerObj.goPanelView1 = gameManagerObj.goUIPanel.transform.FindChild ("View1").gameObject;

		//ゲットObj
		gameManagerObj.gbmNics = (GameButtonManager)gameManagerObj.goNics.GetComponent("GameButtonManager");
		gameManagerObj.goBag = gameManagerObj.goPanelView1.transform.FindChild ("Bag").gameObject;
		gameManagerObj.goDoor = gameManagerObj.goPanelView1.transform.FindChild ("Door").gameObject;
		// Only the devil shelf starts locked; the angel and queen shelf handlers go straight to
		// their base methods unless these flags are set again.
		gameManagerObj.bLockOnDevilLockFlg = true;
		gameManagerObj.bLockOnAngelLockFlg = false;
		gameManagerObj.bLockOnQueenLockFlg = false;

		// Same Crystal_W spawn as the view-1 branch of footerViewChangeClick, so the first screen
		// is populated the same way as returning to view 1.
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/Crystal_W", typeof(GameObject));
		goCrystalW = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
		gameManagerObj.ajustInstantiateObj (goCrystalW, gameManagerObj.goPanelView1, new Vector3 (0, 0, 0));



		// Ending flags are cleared every time this stage starts.
		GameinfoScript.bBadEndFlg = false; //デバック用
		GameinfoScript.bNomalEnd1Flg = false; //デバック用
		GameinfoScript.bNomalEnd2Flg = false; //デバック用
		GameinfoScript.bTrueEndFlg = false; //デバック用
	}

	void Update(){
	}

	//**************************************
	// View移動
	//**************************************
	void footerViewChangeClick(int paramViewNumber){
		// bMoveOKFlg is only read here; while it is false, footer taps are ignored, so overlapping
		// view changes cannot run together.
		if (!bMoveOKFlg) {
			//1回1回処理をするのでタイミング良くタップすると処理が重複してしまう為
			return;
		}

		// The base view change runs first. Each branch then clears the common objects of its two
		// ring neighbours (view 1 sits next to 2 and 7, view 7 next to 6 and 1) and spawns its own
		// objects.
		gameManagerObj.baseFooterViewChangeClick(paramViewNumber);
		//object読込処理
		if (paramViewNumber == 1) {
			//Viewに読込ませる
			if(goCrystalX) {Destroy (goCrystalX); goCrystalX = null;}
			//object個別処理
			gameManagerObj.gbmNics = (GameButtonManager)gameManagerObj.goNics.GetComponent("GameButtonManager");
			gameManagerObj.gbmNics.functionName = "talkNics";
			gameManagerObj.gbmNics.intArgument = 0;

			//Viewに読込なし
			gameManagerObj.view2CommonObjDestroy();
			gameManagerObj.view7CommonObjDestroy();

			//view1
			gameManagerObj.gbmBg.functionName = "zoomText";

			//読込なし object読込
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/Crystal_W", typeof(GameObject));
			// Recreated on each visit; the view 2 and view 7 branches destroy it.
			goCrystalW = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj (goCrystalW, gameManagerObj.goPanelView1, new Vector3 (0, 0, 0));


		} else if (paramViewNumber == 2) {
			//Viewに読込ませる
			if(goCrystalW) {Destroy (goCrystalW); goCrystalW = null;}
			if(goCrystalE) {Destroy (goCrystalE); goCrystalE = null;}
			if(goCrystalN) {Destroy (goCrystalN); goCrystalN = null;}
			if(goCrystalT) {Destroy (goCrystalT); goCrystalT = null;}
			//Viewに読込ませない
			if(gameManagerObj.goLeftLock) {Destroy (gameManagerObj.goLeftLock) ; gameManagerObj.goLeftLock = null;}
			//全viewDestroyStart。先にDestoryしたいもの
			gameManagerObj.view1CommonObjDestroy();
			gameManagerObj.view3CommonObjDestroy();

			//out_view
			gameManagerObj.gbmBg.functionName = "";

			//読込なし object読込
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/Crystal_X", typeof(GameObject));
			// Crystal_X lives only on view 2; the view 1 and view 3 branches destroy it.
			goCrystalX = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj (goCrystalX, gameManagerObj.goPanelView1, new Vector3 (0, 0, 0));

		} else if (paramViewNumber == 3) {
			//Viewに読込ませる
			if(goCrystalO) {Destroy (goCrystalO); goCrystalO = null;}
			if(goCrystalX) {Destroy (goCrystalX); goCrystalX = null;}

			//Viewに読込なし
			if(goCrystalOOnView) {Destroy (goCrystalOOnView); goCrystalOOnView = null;}
			// The two objects from view 4 are removed when moving to view 3.
			if(goReliefRightPassOnView) {Destroy (goReliefRightPassOnView); goReliefRightPassOnView = null;}

			//読込なし object読込
			//object個別処理
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View3/DevilLock", typeof(GameObject));
			// The lock is loaded from the shared View3 prefab folder into the manager's
			// goLeftLock, which the view 2 and view 4 branches destroy.
			gameManagerObj.goLeftLock = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj (gameManagerObj.goLeftLock, gameManagerObj.goPanelView1, new Vector3 (0, 0, 0));
			//Viewに読込なし
			gameManagerObj.view2CommonObjDestroy();
			gameManagerObj.view4CommonObjDestroy();

			//view3
			gameManagerObj.gbmBg.functionName = "";

		} else if (paramViewNumber == 4) {
			//Viewに読込ませる
			if(gameManagerObj.goLeftLock) {Destroy (gameManagerObj.goLeftLock) ; gameManagerObj.goLeftLock = null;}
			if(goCrystalE) {Destroy (goCrystalE); goCrystalE = null;}
			if(goCrystalN) {Destroy (goCrystalN); goCrystalN = null;}
			if(goCrystalT) {Destroy (goCrystalT); goCrystalT = null;}
			if(goCrystalS) {Destroy (goCrystalS); goCrystalS = null;}
			//全viewDestroyStart。先にDestoryしたいもの
			gameManagerObj.view3CommonObjDestroy();
			gameManagerObj.view5CommonObjDestroy();

			//view4
			gameManagerObj.gbmBg.functionName = "";

			//読込なし object読込 
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/Crystal_O", typeof(GameObject));
			// Crystal_O and ReliefRightPassStg6 exist only on view 4 and are destroyed by the view
			// 3 and view 5 branches.
			goCrystalOOnView = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj (goCrystalOOnView, gameManagerObj.goPanelView1, new Vector3 (0, 0, 0));
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/ReliefRightPassStg6", typeof(GameObject));
			goReliefRightPassOnView = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj (goReliefRightPassOnView, gameManagerObj.goPanelView1, new Vector3 (0, 0, 0));

		} else if (paramViewNumber == 5) {
			//Viewに読込ませる
			if(goCrystalO) {Destroy (goCrystalO); goCrystalO = null;}
			//Viewに読込なし
			if(goCrystalOOnView) {Destroy (goCrystalOOnView); goCrystalOOnView = null;}
			// Leaving view 4 for view 5 removes its Crystal_O and relief objects.
			if(goReliefRightPassOnView) {Destroy (goReliefRightPassOnView); goReliefRightPassOnView = null;}

			//読込なし object読込
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/Crystal_S", typeof(GameObject));
			// Crystal_S belongs to view 5; the view 4 and view 6 branches destroy it.
			goCrystalS = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj (goCrystalS, gameManagerObj.goPanelView1, new Vector3 (0, 0, 0));

			//Viewに読込なし
			gameManagerObj.view4CommonObjDestroy();
			gameManagerObj.view6CommonObjDestroy();

			//view5
			gameManagerObj.gbmBg.functionName = "";

		} else if (paramViewNumber == 6) {
			//Viewに読込ませる
			if(goCrystalS) {Destroy (goCrystalS); goCrystalS = null;}
			//全viewDestroyStart。先にDestoryしたいもの
			gameManagerObj.view5CommonObjDestroy();
			// View 6's neighbours are views 5 and 7.
			gameManagerObj.view7CommonObjDestroy();

			//view6
			gameManagerObj.gbmBg.functionName = "";


		} else if (paramViewNumber == 7) {
			//Viewに読込ませる
			if(goCrystalW) {Destroy (goCrystalW); goCrystalW = null;}
			//Viewに読込なし
			//全viewDestroyStart。先にDestoryしたいもの
			gameManagerObj.view1CommonObjDestroy();
			// View 7's neighbours are views 6 and 1; the Crystal_W removed here is the view-1 one.
			gameManagerObj.view6CommonObjDestroy();

			//view7
			gameManagerObj.gbmBg.functionName = "";
		}
	}
	/// <summary>
	/// Delegates the door tap to the manager unchanged.
	/// </summary>
	void doorClick(){
		gameManagerObj.baseDoorClick();
	}
	//**************************************
	// Item
	//**************************************
	void itemGet(string itemType){
		// Only "Item1" has stage handling; it returns early if already taken, so a second pickup
		// does nothing, and any other itemType keeps whatever iconSpriteName already holds.
		bItem4ZoomFlg = false;
		bItem6ZoomFlg = false;
		switch(itemType){	
			case "Item1":if(gameManagerObj.item1GetFlg){return;}
						gameManagerObj.iconSpriteName = "Iconitem_stg6_SnowCrystalRed";
						break;
		}
		//処理実行
		gameManagerObj.baseItemGet(itemType,gameManagerObj.iconSpriteName);
		//イベント
		if(itemType == "Item1"){
			// After pickup, the DevilUnder zoom opens with the shelf shown open; zoomStartClick
			// must run first because it creates goZmLockOnDevil when missing, and the "Close"
			// argument makes the next shelf tap close it.
			zoomArr = new string[]{ "1","DevilUnder"};
			zoomStartClick(zoomArr);
			goZmLockOnDevil.SetActive(false);
			gameManagerObj.uisZmDevilUnderCover.spriteName = "bg3_ZmShelfOpen";
			gameManagerObj.gbmZmDevilUnder.strArgument = "Close";
		} 
		//効果音
		AudioMng.instance.playSE("asItemGetSE");
	}
	//バックにあるアイテムをクリック
	void itemChoiceOn(string[] argumentArr){ 
		//引継ぎ用変数
		int iZoomNumber = int.Parse(argumentArr[0]);
		// The parsed values are not used here; the whole array goes on to the base method.
		string strItemName = argumentArr[1];
		//機能実行
		gameManagerObj.baseItemChoiceOn(argumentArr);
	}
	//イベント発生準備（使って地拡大文作るのなら・・・）
	void zoomStartClick(string[] argumentArr){
		// argumentArr[0] must be an integer in text form (int.Parse throws otherwise) and
		// argumentArr[1] names the zoom.
		int iZoomNumber = int.Parse(argumentArr[0]);
		string strItemName = argumentArr[1];
		// The previous zoom's objects are cleared before anything new is spawned, so only one
		// close-up's objects are shown at a time.
		zmObjAllNoneActive();

		gameManagerObj.baseZoomStartClick(strItemName,iZoomNumber);

		//オリジナル処理
		switch (strItemName){
			// Shows text 27 from the "Item" file and binds the footer to zoomEndClick with the
			// same arguments, so dismissing the text ends this zoom; once Item1 is held, tapping
			// the zoomed item calls coalescenceCrystal.
			case "Item1":
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo(27,"Item");
				gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
				gameManagerObj.gbmSerifFotter.strArgument = strItemName;
				gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
				if(gameManagerObj.item1GetFlg){
					gameManagerObj.gbmZmItem1.functionName ="coalescenceCrystal";
					gameManagerObj.gbmZmItem1.intArgument = 0;
					gameManagerObj.gbmZmItem1.strArgument = "";
				}
				// Overwrites the shared zoom sprite with this stage's crystal image.
				gameManagerObj.uisZmItem1Img.spriteName = "item_stg6_SnowCrystalRed";//同じアイテムでもステージ事で違うので上書き
				break;
			// The devil lock is built once and then reactivated, because zmObjAllNoneActive only
			// hides it. Its four digit sprites are set from the manager's dial values, e.g. a dial
			// of 3 shows "Number3".
			case "DevilUnder":
						if (!goZmLockOnDevil) {
							gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/ZmLockOnDevil", typeof(GameObject));
							goZmLockOnDevil = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
							gameManagerObj.ajustInstantiateObj (goZmLockOnDevil, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
							//右にあるうらやつ
							gameManagerObj.goZmLockNumLeft1 = goZmLockOnDevil.transform.FindChild ("ImgNum1").gameObject;
							gameManagerObj.goZmLockNumLeft2 = goZmLockOnDevil.transform.FindChild ("ImgNum2").gameObject;
							gameManagerObj.goZmLockNumLeft3 = goZmLockOnDevil.transform.FindChild ("ImgNum3").gameObject;
							gameManagerObj.goZmLockNumLeft4 = goZmLockOnDevil.transform.FindChild ("ImgNum4").gameObject;
							gameManagerObj.uisZmLockNumLeft1 = (UISprite)gameManagerObj.goZmLockNumLeft1.GetComponent ("UISprite");
							gameManagerObj.uisZmLockNumLeft2 = (UISprite)gameManagerObj.goZmLockNumLeft2.GetComponent ("UISprite");
							gameManagerObj.uisZmLockNumLeft3 = (UISprite)gameManagerObj.goZmLockNumLeft3.GetComponent ("UISprite");
							gameManagerObj.uisZmLockNumLeft4 = (UISprite)gameManagerObj.goZmLockNumLeft4.GetComponent ("UISprite");
							gameManagerObj.uisZmLockNumLeft1.spriteName = "Number" + gameManagerObj.iLockNumberLeft1.ToString ();
							gameManagerObj.uisZmLockNumLeft2.spriteName = "Number" + gameManagerObj.iLockNumberLeft2.ToString ();
							gameManagerObj.uisZmLockNumLeft3.spriteName = "Number" + gameManagerObj.iLockNumberLeft3.ToString ();
							gameManagerObj.uisZmLockNumLeft4.spriteName = "Number" + gameManagerObj.iLockNumberLeft4.ToString ();
						} else {
							goZmLockOnDevil.gameObject.SetActive(true);
						}
				break;
			// The gallery card is spawned only while PlayerPrefs key iGalleryNo06 is not 1; GetInt
			// returns 0 for a missing key, so the card shows until that key is set to 1.
			case "PoleRight":
						if (!goReliefRightPass) {
							gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/ZmReliefRightPass", typeof(GameObject));
							goReliefRightPass = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
							gameManagerObj.ajustInstantiateObj (goReliefRightPass, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
						} else {
							goReliefRightPass.gameObject.SetActive (true);
						}
						//goGalleryタグ処理
						if (PlayerPrefs.GetInt ("iGalleryNo06") != 1) { //ゲットフラグを見て生成するか決める
							if (!gameManagerObj.goGalleryItem) {
								gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/GalleryCard", typeof(GameObject));
								gameManagerObj.goGalleryItem = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
								gameManagerObj.ajustInstantiateObj (gameManagerObj.goGalleryItem, gameManagerObj.goPanelView1, new Vector3 (0, 0, 0));
							}
						}
				break;
			// Each top zoom spawns its letter crystal under the zoom panel, guarded by its field
			// so the crystal is not doubled.
			case "DevilTop": 	if(!goCrystalT){
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/Crystal_T", typeof(GameObject));
					goCrystalT = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
					gameManagerObj.ajustInstantiateObj (goCrystalT, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
						} break;
			case "QueenTop": 		if(!goCrystalE){
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/Crystal_E", typeof(GameObject));
					goCrystalE = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
					gameManagerObj.ajustInstantiateObj (goCrystalE, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
						} break;
			case "AngelTop":if(!goCrystalN){
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/Crystal_N", typeof(GameObject));
					goCrystalN = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
					gameManagerObj.ajustInstantiateObj (goCrystalN, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
					} break;
			case "Crystal":if(!goCrystalI){
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/Crystal_I", typeof(GameObject));
					goCrystalI = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
					gameManagerObj.ajustInstantiateObj (goCrystalI, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
					} break;
			// The Throne zoom uses the ZmCrystal_O prefab but stores it in goCrystalO.
			case "Throne":		if(!goCrystalO){
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/ZmCrystal_O", typeof(GameObject));
					goCrystalO = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
					gameManagerObj.ajustInstantiateObj (goCrystalO, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
					} break;
			// The letter close-ups have no null check and spawn a fresh instance on every call;
			// zmObjAllNoneActive has already destroyed the previous one.
			case "Crystal_E":
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/ZmCrystal_E", typeof(GameObject));
					goZmCrystalE = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
					gameManagerObj.ajustInstantiateObj (goZmCrystalE, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
					break;
			case "Crystal_I":
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/ZmCrystal_I", typeof(GameObject));
					goZmCrystalI = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
					gameManagerObj.ajustInstantiateObj (goZmCrystalI, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
					break;
			case "Crystal_N":
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/ZmCrystal_N", typeof(GameObject));
					goZmCrystalN = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
					gameManagerObj.ajustInstantiateObj (goZmCrystalN, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
					break;
			case "Crystal_O":
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/ZmCrystal_O_Last", typeof(GameObject));
					goZmCrystalO = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
					gameManagerObj.ajustInstantiateObj (goZmCrystalO, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
					break;
			case "Crystal_S":
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/ZmCrystal_S", typeof(GameObject));
					goZmCrystalS = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
					gameManagerObj.ajustInstantiateObj (goZmCrystalS, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
					break;
			case "Crystal_T":
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/ZmCrystal_T", typeof(GameObject));
					goZmCrystalT = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
					gameManagerObj.ajustInstantiateObj (goZmCrystalT, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
					break;
			case "Crystal_X":
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/ZmCrystal_X", typeof(GameObject));
					goZmCrystalX = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
					gameManagerObj.ajustInstantiateObj (goZmCrystalX, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
					break;
			case "Crystal_W":
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/ZmCrystal_W", typeof(GameObject));
					goZmCrystalW = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
					gameManagerObj.ajustInstantiateObj (goZmCrystalW, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
				break;

			// Loads the same prefab as "Crystal_O" but keeps it in goZmCrystalW, so the Crystal_W
			// end case and zmObjAllNoneActive are what destroy it.
			case "ZmCrystalO": 
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/ZmCrystal_O_Last", typeof(GameObject));
					goZmCrystalW = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
					gameManagerObj.ajustInstantiateObj (goZmCrystalW, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
				break;

		
		}
		//不要なんである程度破棄
		Resources.UnloadUnusedAssets();
	}
	//イベント終了（使って拡大文作るのなら・・・） 
	void zoomEndClick(string[] argumentArr){
		// Same argument format as zoomStartClick; the base close runs before the stage cleanup.
		int iZoomNumber = int.Parse(argumentArr[0]);
		string strItemName = argumentArr[1];
		gameManagerObj.baseZoomEndClick(strItemName,iZoomNumber);

		bItem4ZoomFlg = false;
		bItem6ZoomFlg = false;

		//オリジナル処理
		switch (strItemName){
			// If Item1 is still not taken, closing its dialogue returns to the DevilUnder zoom
			// with the shelf open and the snow crystal placed, so the player lands back where the
			// item sits.
			case "Item1":
					if(!gameManagerObj.item1GetFlg){
					zoomArr = new string[]{"1","DevilUnder"};
					zoomStartClick(zoomArr);
						goZmLockOnDevil.SetActive(false);
						gameManagerObj.uisZmDevilUnderCover.spriteName = "bg3_ZmShelfOpen";
						gameManagerObj.gbmZmDevilUnder.strArgument = "Close";

						if (!goCrystal) {
							gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/SnowCrystal", typeof(GameObject));
							goCrystal = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
							gameManagerObj.ajustInstantiateObj (goCrystal, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
						}
					}
				break;
		// Closing a shelf zoom destroys its lock close-up; this is the only place those locks are
		// destroyed rather than hidden.
		case "AngelUnder": Destroy(goZmLockOnAngel); goZmLockOnAngel = null; break;
		case "DevilUnder":  Destroy(goZmLockOnDevil); Destroy(goCrystal); goZmLockOnDevil = null; goCrystal = null; break;
		case "DevilTop": Destroy(goCrystalT); goCrystalT = null; break;
		case "QueenTop": Destroy(goCrystalE); goCrystalE = null; break;
		case "AngelTop": Destroy(goCrystalN); goCrystalN = null; break;
		case "Throne": Destroy(goCrystalO); goCrystalO = null; break;
		// The gallery card spawned by the PoleRight zoom is destroyed along with the relief.
		case "PoleRight":
						Destroy (goReliefRightPass); goReliefRightPass = null;
						Destroy (gameManagerObj.goGalleryItem); gameManagerObj.goGalleryItem = null;
					break;
		case "Crystal": Destroy(goCrystalI); goCrystalI = null; break;	
		case "Crystal_E": Destroy(goZmCrystalE); goZmCrystalE = null;
				zoomArr = new string[]{ "1","QueenTop"};
				zoomStartClick(zoomArr); break;	
		case "Crystal_I": Destroy(goZmCrystalI); goZmCrystalI = null; 
				zoomArr = new string[]{ "1","Crystal"};
				zoomStartClick(zoomArr); break;		
		case "Crystal_N": Destroy(goZmCrystalN); goZmCrystalN = null; 
				zoomArr = new string[]{ "1","AngelTop"};
				zoomStartClick(zoomArr); break;		
		case "Crystal_O": Destroy(goZmCrystalO); goZmCrystalO = null; 
				zoomArr = new string[]{ "1","Throne"};
				zoomStartClick(zoomArr); break;		
		case "Crystal_S": Destroy(goZmCrystalS); goZmCrystalS = null; break;			
		case "Crystal_T": Destroy(goZmCrystalT); goZmCrystalT = null; 
				zoomArr = new string[]{ "1","DevilTop"};
				zoomStartClick(zoomArr); break;	
		case "Crystal_X": Destroy(goZmCrystalX); goZmCrystalX = null; break;					
		case "Crystal_W": Destroy(goZmCrystalW); goZmCrystalW = null; break;	

		}
		//不要なんである程度破棄
		Resources.UnloadUnusedAssets();
	}
	//Zoomでは使用しないオブジェクトを非アクティブにして、他のオブジェクトを変に表示させない
	void zmObjAllNoneActive(){
		// Runs the base reset first. The lock close-ups are only hidden, to keep their state,
		// while crystals, the relief and the gallery card are destroyed, and only when they exist.
		gameManagerObj.baseZmObjAllNoneActive();
		//破棄するObjは実態が有る場合のみ破棄する
		if(goZmLockOnDevil){goZmLockOnDevil.SetActive(false);}
		if(goZmLockOnAngel){goZmLockOnAngel.SetActive(false);}
		if(goCrystal){Destroy(goCrystal); goCrystal = null;}
		if(goReliefRightPass){Destroy(goReliefRightPass); goReliefRightPass = null;}
		if(goZmCrystalE){Destroy(goZmCrystalE); goZmCrystalE = null;}
		if(goCrystalE){Destroy(goCrystalE); goCrystalE = null;}
		if(goZmCrystalI){Destroy(goZmCrystalI); goZmCrystalI = null;}
		if(goCrystalI){Destroy(goCrystalI); goCrystalI = null;}
		if(goZmCrystalN){Destroy(goZmCrystalN); goZmCrystalN = null;}
		if(goCrystalN){Destroy(goCrystalN); goCrystalN = null;}
		if(goZmCrystalO){Destroy(goZmCrystalO); goZmCrystalO = null;}
		if(goZmCrystalS){Destroy(goZmCrystalS); goZmCrystalS = null;}
		if(goZmCrystalT){Destroy(goZmCrystalT); goZmCrystalT = null;}
		if(goCrystalT){Destroy(goCrystalT); goCrystalT = null;}
		if(goZmCrystalX){Destroy(goZmCrystalX); goZmCrystalX = null;}
		if(goZmCrystalW){Destroy(goZmCrystalW); goZmCrystalW = null;}
		// The gallery card is owned by the manager but is cleared here with the other zoom
		// objects.
		if(gameManagerObj.goGalleryItem){Destroy(gameManagerObj.goGalleryItem); gameManagerObj.goGalleryItem = null;}
	}
	//**************************************
	// View1の関数
	//**************************************
	//鞄クリック
	void bagClick(string actType){
		gameManagerObj.baseBagClick(actType);
	}
	//窓クリック
	void windowClick(){
		gameManagerObj.baseWindowClick();
	}
	//ポールクリック
	void poleClick(string actType){
		// The bag, window and pole taps are passed to the manager unchanged.
		gameManagerObj.basePoleClick(actType);
	}
	//望遠鏡の右の棚クリック
	void devilShelfClick(string actType){
		// While the devil lock is closed, the tap only plays text 14 and the lock sound; once it
		// is open, the base handler runs and actType decides the stage extras.
		if(gameManagerObj.bLockOnDevilLockFlg){
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14,"Common");
		AudioMng.instance.playSE("asDoorLockSE");
		}
		else{
		gameManagerObj.baseDevilShelfClick(actType);
		if(actType == "Close"  ){
		// Closing removes the snow crystal and shows the lock panel again.
		Destroy (goCrystal);
		goCrystal = null;
		goZmLockOnDevil.gameObject.SetActive(true);
		}
		else if(actType == "Open" ){
			
			// Opening places the snow crystal only if Item1 is not yet taken and no crystal exists
			// yet.
			if(!gameManagerObj.item1GetFlg){
				if(!goCrystal){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/SnowCrystal", typeof(GameObject));
				goCrystal = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj (goCrystal, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
				}
			}
		goZmLockOnDevil.gameObject.SetActive(false);
		}
		}
	}
	//王冠が置いてある箱の鍵クリック
	void queenShelfClick(string actType){
		// Same locked/unlocked pattern as the devil shelf, with no stage extras once open.
		if(gameManagerObj.bLockOnQueenLockFlg){
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14,"Common");
		AudioMng.instance.playSE("asDoorLockSE");
		}
		else{
		gameManagerObj.baseQueenShelfClick(actType);
		}
	}
	//天使の置物の扉
	void angelShelfClick(string actType){
		// Unlocked only by inputLockRightPanel clearing bLockOnAngelLockFlg.
		if(gameManagerObj.bLockOnAngelLockFlg){
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14,"Common");
		AudioMng.instance.playSE("asDoorLockSE");
		}
		else{
		gameManagerObj.baseAngelShelfClick(actType);
		}
	}
	//**************************************
	// Viewの関数
	//**************************************
	//扉
	IEnumerator view6DoorClick(){
		// A coroutine, so it must be started with StartCoroutine. With Item1 selected it spends
		// the item, starts the manager's useCrystal at (0,156,0), and destroys the icon and zoom
		// item only after four seconds, so they still exist while useCrystal runs.
		if(gameManagerObj.bItem1ChoiceFlg){
			gameManagerObj.bItem1ChoiceFlg = false;
			gameManagerObj.costItemIcon(gameManagerObj.item1IconObj,gameManagerObj.item1IconGbm);
			gameManagerObj.StartCoroutine("useCrystal",new Vector3(0,156,0));
			//4秒待つ
			yield return new WaitForSeconds(4);
			Destroy(gameManagerObj.item1IconObj);
			gameManagerObj.item1IconObj = null;
			Destroy(gameManagerObj.goZmItem1);
			gameManagerObj.goZmItem1 = null;
			//不要なんである程度破棄
			Resources.UnloadUnusedAssets();
			//画面遷移
			gameManagerObj.bStageClearFlg = true;
			// The stage-clear flag is set before text 16 starts.
			gameManagerObj.GCtalkingframemanager.StartTalking(16);
		} else {
			// Without Item1 selected, the door tap goes to the base handler.
			gameManagerObj.baseView6DoorClick();	
		}
	}
	void rightPassClick(){
		// Both hints read from the "Stg04" text file: index 0 for the relief, index 1 for the lock
		// hint.
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(0,"Stg04");
	}
	void lockHintClick(){
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(1,"Stg04");
	}
	void view7Click(){
		gameManagerObj.baseView7Click();
	}
	//湖クリック時関数
	void lakeClick(){
		gameManagerObj.baseLakeClick();
	}
	//クリスタルクリック時関数
	void crystalClick(){
		gameManagerObj.baseCrystalClick();
	}
	//鍵** View2の望遠鏡裏**********************************
	//左側タップ関数
	void inputLockLeftPanel(string[] argumentArr){
		// Once the devil lock is open, any dial tap acts as opening the shelf instead of changing
		// digits.
		if(!gameManagerObj.bLockOnDevilLockFlg){
		devilShelfClick("Open");
		return;
		}
		//機能実行
		gameManagerObj.baseInputLockLeftPanel(argumentArr,strLockWordLeft);
		//鍵処理
		gameManagerObj.strLockTextLeft = 
			gameManagerObj.iLockNumberLeft1.ToString() +
				gameManagerObj.iLockNumberLeft2.ToString() +
				gameManagerObj.iLockNumberLeft3.ToString() +
				gameManagerObj.iLockNumberLeft4.ToString();
		//鍵が開いたらどうする
		if(strLockWordLeft == gameManagerObj.strLockTextLeft){
			//ステージオリジナル
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(15,"Common");
			// Reached only when the four left dials joined as text equal strLockWordLeft; clearing
			// the flag sends later shelf taps to the base handler.
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			gameManagerObj.bLockOnDevilLockFlg = false;
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			goZmLockOnDevil.SetActive(false);
			// Shows the shelf as open and sets the next DevilUnder tap to "Close".
			gameManagerObj.uisZmDevilUnderCover.spriteName = "bg3_ZmShelfOpen";
			gameManagerObj.gbmZmDevilUnder.strArgument = "Close";
	
		// The snow crystal is spawned here with no null check, right after the lock hides.
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage6/SnowCrystal", typeof(GameObject));
		goCrystal = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
		gameManagerObj.ajustInstantiateObj (goCrystal, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
		goZmLockOnDevil.gameObject.SetActive(false);
		}
	}
	//右側タップ関数
	void inputLockRightPanel(string[] argumentArr){
		//機能実行
		gameManagerObj.baseInputLockRightPanel(argumentArr,strLockWordRight);
		//鍵処理
		gameManagerObj.strLockTextRight = 
			gameManagerObj.iLockNumberRight1.ToString() +
				gameManagerObj.iLockNumberRight2.ToString() +
				gameManagerObj.iLockNumberRight3.ToString() +
				gameManagerObj.iLockNumberRight4.ToString();
		//鍵が開いたらどうする
		if(strLockWordRight == gameManagerObj.strLockTextRight && !gameManagerObj.item1GetFlg){
			//ステージオリジナル
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(15,"Common");
			// Reached only when the right dials match strLockWordRight and Item1 is not yet taken;
			// clearing bLockOnAngelLockFlg lets angelShelfClick reach the base handler.
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			gameManagerObj.bLockOnAngelLockFlg = false;
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			goZmLockOnAngel.SetActive(false);
			gameManagerObj.goZmAngelUnderCover.SetActive(false);
			gameManagerObj.gbmZmAngelUnder.strArgument = "Close";
		}
	}
	/// <summary>
	/// Bound to the Nics button when entering view 1; plays the zoom sound and then talk 9.
	/// </summary>
	void talkNics(){
		AudioMng.instance.playSE("asZoomSE");
		gameManagerObj.GCtalkingframemanager.StartTalking(9);
	}
	//アルファベットのクリック。
	void alphabetCrystalClick(string[] argumentArr){
		// argumentArr[0] is the text index and argumentArr[1] the text file type, forwarded as
		// they are.
		int iTextIndex = int.Parse(argumentArr[0]);
		string strFileType = argumentArr[1];

		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(iTextIndex,strFileType);
	}

	void openLockOnQueen(){
		// Needs all three crystal-take flags; it then destroys the queen cover and lock, spawns
		// the Stage4 ZmCrystal into goCrystal, and clears the queen lock so queenShelfClick
		// delegates to the base handler.
		if(bRedCrystalTakeFlg && bYellowCrystalTakeFlg && bBlueCrystalTakeFlg){
			Destroy(gameManagerObj.goZmQueenUnderCover);
			Destroy(goZmLockOnQueen);
			gameManagerObj.goZmQueenUnderCover=null;
			goZmLockOnQueen=null;
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/ZmCrystal", typeof(GameObject));
			goCrystal = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj (goCrystal, gameManagerObj.goPanelZoom, new Vector3 (0, 0, 0));
			gameManagerObj.bLockOnQueenLockFlg = false;
		}
	}

	//カーテンクリック
	void curtainClick(){
		// Delegates the curtain tap to the manager.
		gameManagerObj.baseCurtainClick();
	}

}
