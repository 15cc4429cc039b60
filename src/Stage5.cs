/*
 * Runs the fifth stage of a view-and-zoom puzzle scene, keeping puzzle state here and handing
 * shared work to the GameManager on the same GameObject. footerViewChangeClick swaps among seven
 * views by destroying and instantiating Resources prefabs, while zoomStartClick and zoomEndClick
 * open and close close-ups, often chaining one zoom into the next. Ice keys spent in a keyhole,
 * key halves joined by createKey, two tapped crystal counters and two four-digit codes drive the
 * manager's pole and shelf lock flags. Buttons are wired by writing method names of this class
 * into button managers' functionName fields. Awake must run first, since it fetches the manager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Every handler below reads or writes gameManagerObj, so this component only works on a GameObject
/// that also carries a GameManager.
/// </summary>
public class Stage5: MonoBehaviour {
	/// <summary>
	/// View 2's lock overlay; created on each entry to view 2 and destroyed on moving to view 1 or
	/// view 3.
	/// </summary>
	private GameObject goView2Lock;
	/// <summary>
	/// Lock overlay in the pole zoom; created when the Pole zoom opens or the pole is closed, and
	/// destroyed when the zoom changes, a key is spent in the keyhole or the pole opens.
	/// </summary>
	private GameObject goZmView2Lock;
	protected GameObject masterObj;//マスターデータ保存用
	/// <summary>
	/// Shared stage manager: holds item flags, lock flags, panels and button managers, and supplies
	/// the base handlers that most methods here call before their own steps.
	/// </summary>
	protected GameManager gameManagerObj;

	//アイテム変更用
	public GameObject goItem5NewAtlasPrefab;
	/// <summary>
	/// Atlas taken from goItem5NewAtlasPrefab when the joined key is shown; the joined-key sprite
	/// is looked up in it rather than in the zoom image's own atlas.
	/// </summary>
	private UIAtlas newItem5Atlas;
	//アイテムプレハブ入れ用
	private GameObject goIceKey1;//Pole
	private GameObject goIceKey2;//Chair
	/// <summary>
	/// Ice key 2 as drawn inside the Throne zoom; removed when the Throne zoom closes or item 2 is
	/// taken.
	/// </summary>
	private GameObject goIceKey2OnChair;
	private GameObject goIceKey3;
	private GameObject goIceKey4;

	/// <summary>
	/// Set when the matching key is spent in keyHoleClick; afterwards that item's zoom shows the
	/// broken sprite with talk 22, and closing the zoom returns to the Pole zoom.
	/// </summary>
	private bool bIceKey1BreakFlg = false;
	private bool bIceKey2BreakFlg = false;
	private bool bIceKey3BreakFlg = false;
	private bool bIceKey4BreakFlg = false;
	//Zmオブジェクト用
	private GameObject goZmLockOnDevil;
	private GameObject goZmLockOnAngel;
	private GameObject goZmLockOnQueen;
	/// <summary>
	/// Queen hint objects: goHintOnQueen lives in the QueenTop zoom and goZmHintOnQueen in the Hint
	/// zoom; closing Hint reopens QueenTop.
	/// </summary>
	private GameObject goHintOnQueen;
	private GameObject goZmHintOnQueen;
	/// <summary>
	/// The crystals come in pairs, one sprite in view 3 and one in the zoom, and both take their
	/// sprite suffix from the same tap count so the two images stay in step.
	/// </summary>
	private GameObject goAngelCrystal;
	private UISprite uisAngelCrystal;
	private GameObject goZmAngelCrystal;
	private UISprite uisZmAngelCrystal;
	private GameObject goDevilCrystal;
	private UISprite uisDevilCrystal;
	private GameObject goZmDevilCrystal;
	private UISprite uisZmDevilCrystal;
	/// <summary>
	/// Crystal picture in view 3; it shows the open sprite when both shelf locks are off and is
	/// faded out when the crystal puzzle is solved.
	/// </summary>
	private GameObject goCrystalOnview;
	private UISprite uisCrystalOnview;
	private GameObject goZmCrystalOnAngel;
	private UISprite uisZmCrystalOnAngel;
	private GameObject goZmCrystalOnDevil;
	private UISprite uisZmCrystalOnDevil;
	/// <summary>
	/// Glow added under view 1's panel when both crystal counts match their targets.
	/// </summary>
	private GameObject goCrystalOnviewLight;
	/// <summary>
	/// Snow crystal shown in the pole zoom once the pole cover is open and item 7 is not yet taken;
	/// itemGet destroys it on pickup.
	/// </summary>
	public GameObject goCrystal;
	/// <summary>
	/// Key halves lying in the open angel and devil shelf zooms; each is created only while its
	/// item (5 or 6) is not yet owned.
	/// </summary>
	private GameObject goKeyTop;
	private GameObject goKeyUnder;
	
	//タンバリン回数
	private int iAngelCrystalTapNum = 1;
	/// <summary>
	/// Crystal counters run 1 to 8 and wrap; the shelves open when angel reads 4 and devil reads 7
	/// together. From the start value 1 that is three angel taps and six devil taps; one tap past a
	/// target needs seven more to come round again.
	/// </summary>
	private int iAngelCrystalTapJugeNum = 4;
	private int iDevilCrystalTapNum = 1;
	private int iDevilCrystalTapJugeNum = 7;

	//演出移動用フラグ
	private bool bMoveOKFlg =true;
	/// <summary>
	/// True after createKey joins the two key halves; it stops crystal taps, switches the Item5
	/// zoom to the joined key and lets keyHoleClick open the pole.
	/// </summary>
	private bool bKeyCompFlg =false;
	private bool bPoleCoverOpenFlg =false;
	/// <summary>
	/// Set when the crystal puzzle is solved; blocks further crystal taps and a second solve.
	/// </summary>
	private bool bShelfOpenFlg =false;
	private bool bView6TalkFlg = false;
	/// <summary>
	/// Set when the Item5 or Item6 zoom opens; createKey reads them to tell which half is on
	/// screen, and zoomEndClick, itemGet and createKey clear them.
	/// </summary>
	private bool bItem5ZoomFlg = false;
	private bool bItem6ZoomFlg = false;

	//ゾーン実行用
	private string[] zoomArr; 							//ゾーン実行用
	//問題数字用
	private int[] puzzleNumArr;

	//エンゼル開錠用
	private string strLockWordLeft = "7549";					// スライドパズルの答え
	private int iCurtainTapNum = 0;

	/// <summary>
	/// Both codes go to the manager's base input handlers and are compared with the four entered
	/// digits joined as text; the left code opens the devil shelf lock, the right code the angel
	/// shelf lock.
	/// </summary>
	private string strLockWordRight = "6596";					// スライドパズルの答え


	/// <summary>
	/// Fetches the manager from this GameObject before any handler runs and records stage 5 both in
	/// the static GameinfoScript and on the manager; a missing GameManager makes the baseAwake call
	/// throw.
	/// </summary>
	private void Awake () {
		//初期化
		masterObj = gameObject.transform.root.gameObject;
		gameManagerObj = gameObject.GetComponent<GameManager>();
		gameManagerObj.baseAwake ();
		GameinfoScript.challengeStageNum = 5;
		gameManagerObj.iChalengeStage = 5;
	}

	// Use this for initialization
	private void Start () {
		// Base setup runs first, then the stage-specific hint paging and lookups. FindChild
		// returns null when a child is missing, so a renamed View1, Bag, Door or IceKey1 child
		// throws here when .gameObject is read.
		gameManagerObj.baseStart ();
		gameManagerObj.iHintMaxPage = 2;
		gameManagerObj.iHintStartIndex = 13;
		gameManagerObj.keyFlg = true;
		
		gameManagerObj.goPanelView1 = gameManagerObj.goUIPanel.transform.FindChild("View1").gameObject;
		gameManagerObj.goBag = gameManagerObj.goPanelView1.transform.FindChild("Bag").gameObject;
		gameManagerObj.goDoor = gameManagerObj.goPanelView1.transform.FindChild("Door").gameObject;
		//オブジェクト出現
		goIceKey1 = gameManagerObj.goPanelView1.transform.FindChild("IceKey1").gameObject;//玉座
		// The pole and both crystal shelves start locked; the queen shelf flag is not set here.
		gameManagerObj.bView2PoleLockFlg = true;
		gameManagerObj.bLockOnDevilLockFlg = true;
		gameManagerObj.bLockOnAngelLockFlg = true;
		// Ending flags are cleared so a new run of this stage starts with no ending chosen.
		GameinfoScript.bBadEndFlg = false;
		GameinfoScript.bNomalEnd1Flg = false;
		GameinfoScript.bNomalEnd2Flg = false;
		GameinfoScript.bTrueEndFlg = false;

	}
	
	// Update is called once per frame
	private void Update () {
	}

	//フッター用
	private void footerViewChangeClick(int paramViewNumber){
		//クリック不可だったらスルー
		if(!bMoveOKFlg){return;}
		//共通ゾーン変更
		gameManagerObj.baseFooterViewChangeClick (paramViewNumber);
		
		//読み込み　カメラ　前へ
		if (paramViewNumber == 1) {
			//オブジェクト削除-==================
			//玉座

			if(goIceKey4){Destroy(goIceKey4);goIceKey4 = null;}

			// Each branch removes the stage objects of the views it can be reached from before
			// building its own.
			if(goView2Lock){Destroy(goView2Lock);goView2Lock = null;}
			if(goIceKey3){Destroy(goIceKey3);goIceKey3 = null;}

			// The Nics button is rewired on every entry to view 1 so it calls talkNics with
			// argument 0.
			gameManagerObj.gbmNics = (GameButtonManager)gameManagerObj.goNics.GetComponent("GameButtonManager");
			gameManagerObj.gbmNics.functionName = "talkNics";
			gameManagerObj.gbmNics.intArgument = 0;
			
			if(!gameManagerObj.item1GetFlg){
				// Ice key 1 is rebuilt on each visit until item 1 is owned; every stage prefab
				// here is placed by ajustInstantiateObj under goPanelView1 at zero offset.
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/IceKey1", typeof(GameObject));
				goIceKey1 = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goIceKey1,gameManagerObj.goPanelView1,new Vector3(0,0,0));
			}

			//不要アイテム削除
			gameManagerObj.view2CommonObjDestroy();
			// The common-object clean-up follows a ring: view 1 clears views 2 and 7, view 2
			// clears 1 and 3, view 3 clears 2 and 4, and so on up to view 7, which clears 1 and 6.
			gameManagerObj.view7CommonObjDestroy();
			//ズーム用のボタンを設置
			gameManagerObj.gbmBg.functionName = "zoomText";
			
		//窓　カメラ　右へ
		} else if (paramViewNumber == 2) {
			//オブジェクト削除-==================
			//タイヤ玉座下
			if(goIceKey1){Destroy(goIceKey1);goIceKey1 = null;}
			//エンジェル水晶
			if(goAngelCrystal){Destroy(goAngelCrystal);goAngelCrystal = null;}
			//デビル水晶
			if(goDevilCrystal){Destroy(goDevilCrystal);goDevilCrystal = null;}
			//画面上の水晶
			if(goCrystalOnview){Destroy(goCrystalOnview);goCrystalOnview = null;}
			//水晶光
			if(goCrystalOnviewLight){Destroy(goCrystalOnviewLight);goCrystalOnviewLight = null;}

			// The lock overlay is created on every entry to view 2 without a presence check; views
			// 1 and 3 destroy it.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/View2Lock", typeof(GameObject));
			goView2Lock = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goView2Lock,gameManagerObj.goPanelView1,new Vector3(0,0,0));

			//不要アイテム削除
			gameManagerObj.view1CommonObjDestroy();
			gameManagerObj.view3CommonObjDestroy();
			//ズーム用のボタンを設置
			gameManagerObj.gbmBg.functionName = "";
			
			// Ice key 3 appears only until item 3 is taken.
			if(!gameManagerObj.item3GetFlg){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/IceKey3", typeof(GameObject));
				goIceKey3 = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goIceKey3,gameManagerObj.goPanelView1,new Vector3(0,0,0));
			}
			
		//商談　カメラ　後へ	
		}else if (paramViewNumber == 3) {

			//オブジェクト削除-==================
			if(goIceKey2){Destroy(goIceKey2);goIceKey2 = null;}
			if(goView2Lock){Destroy(goView2Lock);goView2Lock = null;}

			if(goIceKey3){Destroy(goIceKey3);goIceKey3 = null;}

			//エンジェル水晶
			if(!goAngelCrystal){
				// Each crystal is created only if absent, and the sprite suffix restores the
				// stored tap count, so after three angel taps the name ends in 4.
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/AngelCrystal", typeof(GameObject));
				goAngelCrystal = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goAngelCrystal,gameManagerObj.goPanelView1,new Vector3(0,0,0));
				uisAngelCrystal = (UISprite)goAngelCrystal.GetComponent("UISprite");
				uisAngelCrystal.spriteName = "stg5_bg3_Engel_Crystal"+iAngelCrystalTapNum.ToString();
			}
			
			//デビル水晶
			if(!goDevilCrystal){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/DevilCrystal", typeof(GameObject));
				goDevilCrystal = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goDevilCrystal,gameManagerObj.goPanelView1,new Vector3(0,0,0));
				uisDevilCrystal = (UISprite)goDevilCrystal.GetComponent("UISprite");
				uisDevilCrystal.spriteName = "stg5_bg3_Devil_Crystal"+iDevilCrystalTapNum.ToString();
			}
			
			//画面上の水晶
			if(!goCrystalOnview){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/CrystalOnview", typeof(GameObject));
				goCrystalOnview = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goCrystalOnview,gameManagerObj.goPanelView1,new Vector3(0,0,0));
				uisCrystalOnview = (UISprite)goCrystalOnview.GetComponent("UISprite");
				// The crystal picture shows its open state only when both shelf locks are off,
				// which jugdeCrystalTpaNum or the two code locks bring about.
				if(!gameManagerObj.bLockOnDevilLockFlg && !gameManagerObj.bLockOnAngelLockFlg){
					uisCrystalOnview.spriteName = "stg5_bg3_Open";
				}
			}

			//不要アイテム削除
			gameManagerObj.view2CommonObjDestroy();
			gameManagerObj.view4CommonObjDestroy();
			//ズーム用のボタンを設置
			gameManagerObj.gbmBg.functionName = "";
			
		//商談　カメラ　左へ	
		}else if (paramViewNumber == 4) {

			//オブジェクト削除-==================
			if(gameManagerObj.goRightLock){Destroy(gameManagerObj.goRightLock);gameManagerObj.goRightLock = null;}

			//エンジェル水晶
			if(goAngelCrystal){Destroy(goAngelCrystal);goAngelCrystal = null;}
			//デビル水晶
			if(goDevilCrystal){Destroy(goDevilCrystal);goDevilCrystal = null;}
			//画面上の水晶
			if(goCrystalOnview){Destroy(goCrystalOnview);goCrystalOnview = null;}
			//水晶光
			if(goCrystalOnviewLight){Destroy(goCrystalOnviewLight);goCrystalOnviewLight = null;}

			//アイス商談系
			if(!gameManagerObj.item2GetFlg){
				// Ice key 2 sits in view 4 until item 2 is taken; views 3 and 5 destroy it.
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/IceKey2", typeof(GameObject));
				goIceKey2 = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goIceKey2,gameManagerObj.goPanelView1,new Vector3(0,0,0));
			}

			//不要アイテム削除
			gameManagerObj.view3CommonObjDestroy();
			gameManagerObj.view5CommonObjDestroy();
			//ズーム用のボタンを設置
			gameManagerObj.gbmBg.functionName = "";

			
		//商談　カメラ　少し後へ	
		}else if (paramViewNumber == 5) {

			//オブジェクト削除-==================
			//アイス商談
			if(goIceKey2){Destroy(goIceKey2);goIceKey2 = null;}

			//不要アイテム削除
			gameManagerObj.view4CommonObjDestroy();
			gameManagerObj.view6CommonObjDestroy();
			//ズーム用のボタンを設置
			gameManagerObj.gbmBg.functionName = "";

		//商談　カメラ　少し右へ	
		}else if (paramViewNumber == 6) {

			//オブジェクト削除-==================
			if(goIceKey4){Destroy(goIceKey4);goIceKey4 = null;}

			//不要アイテム削除
			gameManagerObj.view5CommonObjDestroy();
			gameManagerObj.view7CommonObjDestroy();
			//ズーム用のボタンを設置
			gameManagerObj.gbmBg.functionName = "";

		//窓　カメラ　左へ	
		}else if (paramViewNumber == 7) {
			
			//オブジェクト削除-==================
			//玉座
			if(goIceKey1){Destroy(goIceKey1);goIceKey1 = null;}
			// Ice key 4 appears in view 7 until item 4 is taken; views 1 and 6 destroy it.
			if(!gameManagerObj.item4GetFlg){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/IceKey4", typeof(GameObject));
				goIceKey4 = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goIceKey4,gameManagerObj.goPanelView1,new Vector3(0,0,0));
			}

			//不要アイテム削除
			gameManagerObj.view1CommonObjDestroy();
			gameManagerObj.view6CommonObjDestroy();
			//ズーム用のボタンを設置
			gameManagerObj.gbmBg.functionName = "";
		}
	}

	//扉ドアクリック
	private void doorClick () {
		// The door is handled wholly by the manager.
		gameManagerObj.baseDoorClick();
	}

	//アイテム入手
	private void itemGet(string itemType){
		// Zoom flags are cleared first so a later createKey cannot act on a zoom that the pickup
		// replaces. Each Item branch returns early when the item is already owned, which also
		// skips baseItemGet, the follow-up zoom and the sound.
		bItem5ZoomFlg = false;
		bItem6ZoomFlg = false;

		//オブジェクト削除
		if(itemType == "Item1"){
			//アイテム取得済みだったらスルー
			if(gameManagerObj.item1GetFlg){return;}
			//アイテムの情報を変更
			gameManagerObj.iconSpriteName = "Iconitem_stg5_IceKey";
			// Ice keys 1 to 4 share one icon; the scene copy is destroyed and unused assets are
			// released.
			Destroy(goIceKey1);goIceKey1 = null;
			//リソース破棄
			Resources.UnloadUnusedAssets();

		} else if(itemType == "Item2"){
			//アイテム取得済みだったらスルー
			if(gameManagerObj.item2GetFlg){return;}
			//アイテムの情報を変更
			gameManagerObj.iconSpriteName = "Iconitem_stg5_IceKey";
			Destroy(goIceKey2);goIceKey2 = null;
			// Item 2 also removes the copy drawn in the Throne zoom.
			Destroy(goIceKey2OnChair);goIceKey2OnChair = null;
			//リソース破棄
			Resources.UnloadUnusedAssets();

		} else if(itemType == "Item3"){
			//アイテム取得済みだったらスルー
			if(gameManagerObj.item3GetFlg){return;}
			//アイテムの情報を変更
			gameManagerObj.iconSpriteName = "Iconitem_stg5_IceKey";
			Destroy(goIceKey3);goIceKey3 = null;
			//リソース破棄
			Resources.UnloadUnusedAssets();

		} else if(itemType == "Item4"){
			//アイテム取得済みだったらスルー
			if(gameManagerObj.item4GetFlg){return;}
			//アイテムの情報を変更
			gameManagerObj.iconSpriteName = "Iconitem_stg5_IceKey";
			Destroy(goIceKey4);goIceKey4 = null;
			//リソース破棄
			Resources.UnloadUnusedAssets();

		} else if(itemType == "Item5"){
			//アイテム取得済みだったらスルー
			if(gameManagerObj.item5GetFlg){return;}
			//アイテムの情報を変更
			gameManagerObj.iconSpriteName = "Iconitem_stg5_Key1";
			// The item 5 and item 6 zoom images are pointed at createKey so the two halves can be
			// joined from either zoom.
			gameManagerObj.gbmZmItem5.functionName = "createKey";
			gameManagerObj.gbmZmItem5.intArgument = 0;
			gameManagerObj.gbmZmItem5.strArgument = "";

		} else if(itemType == "Item6"){
			//アイテム取得済みだったらスルー
			if(gameManagerObj.item6GetFlg){return;}
			//アイテムの情報を変更
			gameManagerObj.iconSpriteName = "Iconitem_stg5_Key2";
			gameManagerObj.gbmZmItem6.functionName = "createKey";
			gameManagerObj.gbmZmItem6.intArgument = 0;
			gameManagerObj.gbmZmItem6.strArgument = "";

		} else if(itemType == "Item7"){
			//アイテム取得済みだったらスルー
			if(gameManagerObj.item7GetFlg){return;}
			//アイテムの情報を変更
			gameManagerObj.iconSpriteName = "Iconitem_stg5_SnowCrystalGreen";
			//対象アイテム破棄
			Destroy(goCrystal);goCrystal = null;
			// Item 7 removes the crystal from the pole zoom and the manager's goZmItem7 object,
			// then ends the open talk.
			Destroy(gameManagerObj.goZmItem7);gameManagerObj.goZmItem7 = null;
			//吹き出し破棄
			gameManagerObj.GCtalkingframemanager.EndTalking();
		}
		//アイテム共通処理
		gameManagerObj.baseItemGet(itemType,gameManagerObj.iconSpriteName);

		//追加演出あれば実行
		if(itemType == "Item2"){
			// After pickup some items reopen the zoom they came from: item 2 returns to the
			// Throne, items 5 and 6 to their open shelves, item 7 to the open pole. A type outside
			// Item1 to Item7 reaches baseItemGet with the icon name left from the previous call.
			zoomArr = new string[]{"1","Throne"};
			zoomStartClick(zoomArr);
			
		} else if(itemType == "Item5"){
			zoomArr = new string[]{"1","AngelUnder"};
			zoomStartClick(zoomArr);
			gameManagerObj.uisZmAngelUnderCover.spriteName =  "bg3_ZmShelfOpen";
			gameManagerObj.gbmZmAngelUnder.strArgument = "Close";			
			// zoomStartClick has just built the shelf crystal; destroying it here leaves the shelf
			// drawn open and empty.
			if(goZmCrystalOnDevil){Destroy(goZmCrystalOnDevil);goZmCrystalOnDevil = null;}
			if(goZmCrystalOnAngel){Destroy(goZmCrystalOnAngel);goZmCrystalOnAngel = null;}
			gameManagerObj.gbmZmAngelUnder.strArgument = "Close";			
			
		} else if(itemType == "Item6"){
			zoomArr = new string[]{"1","DevilUnder"};
			zoomStartClick(zoomArr);
			gameManagerObj.uisZmDevilUnderCover.spriteName =  "bg3_ZmShelfOpen";
			gameManagerObj.gbmZmDevilUnder.strArgument = "Close";			
			if(goZmCrystalOnDevil){Destroy(goZmCrystalOnDevil);goZmCrystalOnDevil = null;}
			if(goZmCrystalOnAngel){Destroy(goZmCrystalOnAngel);goZmCrystalOnAngel = null;}
			gameManagerObj.gbmZmDevilUnder.strArgument = "Close";			
			
		} else if(itemType == "Item7"){
			zoomArr = new string[]{"1","Pole"};
			zoomStartClick(zoomArr);
			gameManagerObj.uisZmPoleCover.spriteName =  "bg2_ZmPoleOpen";
			gameManagerObj.gbmZmPoleCover.strArgument = "Close";
			// The Pole zoom just created this overlay, so it is present and is hidden to show the
			// pole open.
			goZmView2Lock.SetActive(false);
		}
		AudioMng.instance.playSE("asItemGetSE");
	}

	//選択ONアイテム演出
	private void itemChoiceOn(string[] argumentArr){
		// The first element must parse as an integer or int.Parse throws before the manager sees
		// the array.
		int paramState = int.Parse(argumentArr[0]);
		string paramName = argumentArr[1];
		
		//共通ゾーン変更
		gameManagerObj.baseItemChoiceOn(argumentArr);
	}
	
	//Zmクリック処理
	 private void zoomStartClick(string[] argumentArr){
		// A non-numeric state throws FormatException here, before any zoom object changes.
		int paramState = int.Parse(argumentArr[0]);
		string paramName = argumentArr[1];
		
		// Stage zoom objects are cleared before the manager opens the new zoom, so each case below
		// builds its content again or reuses an object this clean-up keeps.
		zmObjAllNoneActive();
		//共通ゾーン変更
		gameManagerObj.baseZoomStartClick(paramName,paramState);
		
		//オブジェクトON
		switch (paramName) {
		case "Item1": 
			//アイテム入手前
			if(bIceKey1BreakFlg){
				gameManagerObj.uisZmItem1Img.spriteName =  "item_stg5_IceKeyBreak";
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo(22,"Item");
			} else {
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo(21,"Item");
				gameManagerObj.uisZmItem1Img.spriteName =  "item_stg5_IceKey";
			}
			gameManagerObj.gbmSerifFotter.functionName ="zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = paramName;
			gameManagerObj.gbmSerifFotter.intArgument = paramState;						
			break;
		case "Item2":
			//アイテム入手前
			if(bIceKey2BreakFlg){
				gameManagerObj.uisZmItem2Img.spriteName =  "item_stg5_IceKeyBreak";
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo(22,"Item");
			} else {
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo(21,"Item");
				gameManagerObj.uisZmItem2Img.spriteName =  "item_stg5_IceKey";
			}
			gameManagerObj.gbmSerifFotter.functionName ="zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = paramName;
			gameManagerObj.gbmSerifFotter.intArgument = paramState;						
			break;
		case "Item3":
			//アイテム入手前
			if(bIceKey3BreakFlg){
				gameManagerObj.uisZmItem3Img.spriteName =  "item_stg5_IceKeyBreak";
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo(22,"Item");
			} else {
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo(21,"Item");
				gameManagerObj.uisZmItem3Img.spriteName =  "item_stg5_IceKey";
			}
			gameManagerObj.gbmSerifFotter.functionName ="zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = paramName;
			gameManagerObj.gbmSerifFotter.intArgument = paramState;						
			break;
		case "Item4":
			//アイテム入手前
			if(bIceKey4BreakFlg){
				gameManagerObj.uisZmItem4Img.spriteName =  "item_stg5_IceKeyBreak";
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo(22,"Item");
			} else {
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo(21,"Item");
				gameManagerObj.uisZmItem4Img.spriteName =  "item_stg5_IceKey";
			}
			gameManagerObj.gbmSerifFotter.functionName ="zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = paramName;
			gameManagerObj.gbmSerifFotter.intArgument = paramState;						
			break;
		case "Item5":			
			bItem5ZoomFlg = true;
				// Talk 23 is for the joined key, talk 24 for the lone half.
				if(bKeyCompFlg){
					gameManagerObj.GCtalkingframemanager.StartTalkingSolo(23,"Item");
				} else {
					gameManagerObj.GCtalkingframemanager.StartTalkingSolo(24,"Item");
			}
			gameManagerObj.gbmSerifFotter.functionName ="zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = paramName;
			gameManagerObj.gbmSerifFotter.intArgument = paramState;						
			//アイテム入手後
			if(gameManagerObj.item5GetFlg){
				gameManagerObj.gbmZmItem5.functionName = "createKey";
				gameManagerObj.gbmZmItem5.intArgument = 0;
				gameManagerObj.gbmZmItem5.strArgument = "";
			}
			gameManagerObj.uisZmItem5Img.spriteName =  "item_stg5_Key1";
			// The plain half sprite is set first and then replaced from the new atlas once the
			// halves are joined.
			if(bKeyCompFlg){
				newItem5Atlas = (UIAtlas)goItem5NewAtlasPrefab.GetComponent("UIAtlas");
				gameManagerObj.uisZmItem5Img.atlas = newItem5Atlas;
				gameManagerObj.uisZmItem5Img.spriteName =  "item_stg5_Key";
			}
			break;
		case "Item6":
			// Item 6 always gets talk 25, whether or not the halves are joined.
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(25,"Item");
			bItem6ZoomFlg = true;
			gameManagerObj.gbmSerifFotter.functionName ="zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = paramName;
			gameManagerObj.gbmSerifFotter.intArgument = paramState;
			//アイテム入手後
			if(gameManagerObj.item6GetFlg){
				gameManagerObj.gbmZmItem6.functionName = "createKey";
				gameManagerObj.gbmZmItem6.intArgument = 0;
				gameManagerObj.gbmZmItem6.strArgument = "";
			}
			gameManagerObj.uisZmItem6Img.spriteName =  "item_stg5_Key2";
			break;
		case "Item7":
			gameManagerObj.uisZmItem7Img.spriteName =  "item_stg5_SnowCrystalGreen";
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(26,"Item");
			gameManagerObj.gbmSerifFotter.functionName ="zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = paramName;
			gameManagerObj.gbmSerifFotter.intArgument = paramState;						
			//アイテム入手後
			if(!gameManagerObj.item7GetFlg && goCrystal){
				Destroy(goCrystal);goCrystal = null;
			}
			break;
		//特殊==============
		//エンジェルトップ
		case "AngelTop": 
			// The zoomed crystal shows the same tap count as view 3; its sprite reference is kept
			// for angelCrystalClick.
			if(!goZmAngelCrystal){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/AngelCrystalZm", typeof(GameObject));
				goZmAngelCrystal = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goZmAngelCrystal,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
				uisZmAngelCrystal = (UISprite)goZmAngelCrystal.GetComponent("UISprite");
				uisZmAngelCrystal.spriteName = "stg5_bg3ZmEngel_Crystal"+iAngelCrystalTapNum.ToString();
			}
			break;

		case "AngelUnder":
			if(!goZmCrystalOnAngel){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/AngelCrystalZmOnShlf", typeof(GameObject));
				goZmCrystalOnAngel = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goZmCrystalOnAngel,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
				uisZmCrystalOnAngel = (UISprite)goZmCrystalOnAngel.GetComponent("UISprite");
				// The shelf crystal shows its open sprite only when both shelf locks are off.
				if(!gameManagerObj.bLockOnDevilLockFlg && !gameManagerObj.bLockOnAngelLockFlg){
					uisZmCrystalOnAngel.spriteName = "stg5_bg5ZmShelfRight_Open";
				}
			}
			break;

		//デビルトップ
		case "DevilTop": 
			if(!goZmDevilCrystal){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/DevilCrystalZm", typeof(GameObject));
				goZmDevilCrystal = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goZmDevilCrystal,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
				uisZmDevilCrystal = (UISprite)goZmDevilCrystal.GetComponent("UISprite");
				uisZmDevilCrystal.spriteName = "stg5_bg3ZmDevil_Crystal"+iDevilCrystalTapNum.ToString();
			}
			break;
		case "DevilUnder":
			if(!goZmCrystalOnDevil){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/DevilCrystalZmOnShlf", typeof(GameObject));
				goZmCrystalOnDevil = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goZmCrystalOnDevil,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
				uisZmCrystalOnDevil = (UISprite)goZmCrystalOnDevil.GetComponent("UISprite");
				if(!gameManagerObj.bLockOnDevilLockFlg && !gameManagerObj.bLockOnAngelLockFlg){
					uisZmCrystalOnDevil.spriteName = "stg5_bg5ZmShelfLeft_Open";
				}
			}
			break;
		//クイントップ
		case "QueenTop": 
			// The queen hint is not cleared by zmObjAllNoneActive, so it stays until the QueenTop
			// zoom closes.
			if(!goHintOnQueen){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/HintOnQueen", typeof(GameObject));
				goHintOnQueen = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goHintOnQueen,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
			}
			break;
		//ヒント謎
		case "Hint": 
			// Opened from QueenTop; zoomEndClick reopens QueenTop when this zoom closes.
			if(!goZmHintOnQueen){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/ZmHintOnQueen", typeof(GameObject));
				goZmHintOnQueen = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goZmHintOnQueen,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
			}
			break;

		//そのほか
		//ポール
		case "Pole": 
			// The pole overlay is created on each opening; zmObjAllNoneActive has already
			// destroyed any earlier one.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/ZmView2Lock", typeof(GameObject));
			goZmView2Lock = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goZmView2Lock,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
			break;
		//玉座
		case "Throne": 
			// Shown only until item 2 is owned; this object also survives zmObjAllNoneActive and
			// is removed when the Throne zoom closes or item 2 is taken.
			if(!gameManagerObj.item2GetFlg && !goIceKey2OnChair){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/IceKey2OnChair", typeof(GameObject));
				goIceKey2OnChair = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goIceKey2OnChair,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
			}
			break;
		//湖
		case "Lake": 
			// PlayerPrefs.GetInt returns 0 for a missing key, so the gallery card appears until
			// iGalleryNo05 holds 1.
			if(PlayerPrefs.GetInt("iGalleryNo05") != 1 && !gameManagerObj.goGalleryItem){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/GalleryCard", typeof(GameObject));
				gameManagerObj.goGalleryItem = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(gameManagerObj.goGalleryItem,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
			}
			break;
		}
		//リソース破棄
		Resources.UnloadUnusedAssets();
	}
	
	//Zm終了処理
	private void zoomEndClick(string[] argumentArr){
		int paramState = int.Parse(argumentArr[0]);
		string paramName = argumentArr[1];
		
		// The manager closes the zoom first; then both zoom flags are cleared and the case decides
		// what follows, often by opening another zoom through zoomStartClick. zoomStartClick does
		// not call back here, so each chain ends after one step.
		gameManagerObj.baseZoomEndClick(paramName,paramState);
		bItem5ZoomFlg = false;
		bItem6ZoomFlg = false;
		switch (paramName) {
		case "Item1": 
			// After a key breaks in the keyhole, closing its zoom goes back to the Pole zoom.
			if(bIceKey1BreakFlg){
				zoomArr = new string[]{"1","Pole"};
				zoomStartClick(zoomArr);
			}
			break;
		case "Item2": 
			//アイテム入手前
			if(!gameManagerObj.item2GetFlg){
				zoomArr = new string[]{"1","Throne"};
				zoomStartClick(zoomArr);
			//アイテム入手後
			} else {
				if(bIceKey2BreakFlg){
					zoomArr = new string[]{"1","Pole"};
					zoomStartClick(zoomArr);
				}
			}
			break;
		case "Item3": 
			if(bIceKey3BreakFlg){
				zoomArr = new string[]{"1","Pole"};
				zoomStartClick(zoomArr);
			}
			break;
		case "Item4": 
			if(bIceKey4BreakFlg){
				zoomArr = new string[]{"1","Pole"};
				zoomStartClick(zoomArr);
			}
			break;
		case "Item5":			
			// Closing the item 5 zoom before pickup reopens the angel shelf with its cover hidden
			// and the key half lying in it; the crystal that zoomStartClick adds is removed again.
			if(!gameManagerObj.item5GetFlg){
				zoomArr = new string[]{"1","AngelUnder"};
				zoomStartClick(zoomArr);
				gameManagerObj.goZmAngelUnderCover.SetActive(false);
				gameManagerObj.gbmZmAngelUnder.strArgument = "Close";			
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/KeyTop", typeof(GameObject));
				goKeyTop = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goKeyTop,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
				if(goZmCrystalOnDevil){Destroy(goZmCrystalOnDevil);goZmCrystalOnDevil = null;}
				if(goZmCrystalOnAngel){Destroy(goZmCrystalOnAngel);goZmCrystalOnAngel = null;}
				gameManagerObj.gbmZmAngelUnder.strArgument = "Close";			
			}
			break;
		case "Item6":
			// Mirror of the item 5 case for the devil shelf and its key half.
			if(!gameManagerObj.item6GetFlg){
				zoomArr = new string[]{"1","DevilUnder"};
				zoomStartClick(zoomArr);
				gameManagerObj.goZmDevilUnderCover.SetActive(false);
				gameManagerObj.gbmZmDevilUnder.strArgument = "Close";			
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/KeyUnder", typeof(GameObject));
				goKeyUnder = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goKeyUnder,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
				if(goZmCrystalOnDevil){Destroy(goZmCrystalOnDevil);goZmCrystalOnDevil = null;}
				if(goZmCrystalOnAngel){Destroy(goZmCrystalOnAngel);goZmCrystalOnAngel = null;}
				gameManagerObj.gbmZmDevilUnder.strArgument = "Close";			
			}
			break;
		case "Item7":			
			// Before item 7 is taken, closing its zoom reopens the pole with the cover open, the
			// overlay removed and a fresh snow crystal.
			if(!gameManagerObj.item7GetFlg){
				zoomArr = new string[]{"1","Pole"};
				zoomStartClick(zoomArr);
				gameManagerObj.uisZmPoleCover.spriteName =  "bg2_ZmPoleOpen";
				gameManagerObj.gbmZmPoleCover.strArgument = "Close";
				Destroy(goZmView2Lock);	goZmView2Lock = null;
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/SnowCrystal", typeof(GameObject));
				goCrystal = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goCrystal,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
			}
			break;
		//特殊==============
		case "AngelTop": 
			// Closing either top crystal zoom is the point where the tap counts are checked.
			Destroy(goZmAngelCrystal);goZmAngelCrystal = null;
			jugdeCrystalTpaNum();
			break;
		case "AngelUnder":
			// The angel lock object is destroyed here, whereas zmObjAllNoneActive only hides it.
			Destroy(goZmLockOnAngel);goZmLockOnAngel = null;
			Destroy(goKeyTop);goKeyTop = null;
			Destroy(goZmCrystalOnAngel);goZmCrystalOnAngel = null;
			break;
		//デビルトップ
		case "DevilTop":
			Destroy(goZmDevilCrystal);goZmDevilCrystal = null;
			jugdeCrystalTpaNum();
			break;
		case "DevilUnder": 
			Destroy(goKeyUnder);goKeyUnder = null;
			Destroy(goZmCrystalOnDevil);goZmCrystalOnDevil = null;
			break;
		//クイントップ
		case "QueenTop":
			Destroy(goHintOnQueen);goHintOnQueen = null;
			break;
		case "QueenUnder":
			break;

		//ヒント謎
		case "Hint": 
			// Closing the hint zoom goes back to the queen zoom it came from.
			Destroy(goZmHintOnQueen);goZmHintOnQueen = null;
			zoomArr = new string[]{"1","QueenTop"};
			zoomStartClick(zoomArr);
			break;

		//そのほか
		//ポール
		case "Pole": 
			// Closing the pole zoom removes both the overlay and the snow crystal.
			Destroy(goZmView2Lock);goZmView2Lock = null;
			Destroy(goCrystal);goCrystal = null;
			break;
		//玉座
		case "Throne": 
			Destroy(goIceKey2OnChair);goIceKey2OnChair = null;
			break;
		//湖
		case "Lake": 
			// The gallery card is removed with the lake zoom.
			Destroy(gameManagerObj.goGalleryItem);gameManagerObj.goGalleryItem = null;
			break;

		}
		//リソース破棄
		Resources.UnloadUnusedAssets();
	}
	
	//ゾーンオブジェクト全オフ
	private void zmObjAllNoneActive(){
		// The manager's clean-up runs first, then the stage objects: the two shelf lock objects
		// are only hidden, every other listed object is destroyed and its field set to null.
		// goHintOnQueen and goIceKey2OnChair are not in the list.
		gameManagerObj.baseZmObjAllNoneActive();	
		if(goZmLockOnDevil){goZmLockOnDevil.SetActive(false);}
		if(goZmLockOnAngel){goZmLockOnAngel.SetActive(false);}
		if(goZmHintOnQueen){Destroy(goZmHintOnQueen);goZmHintOnQueen = null;}
		if(goZmAngelCrystal){Destroy(goZmAngelCrystal);goZmAngelCrystal = null;}
		if(goZmDevilCrystal){Destroy(goZmDevilCrystal);goZmDevilCrystal = null;}
		if(goCrystal){Destroy(goCrystal);goCrystal = null;}
		if(goKeyTop){Destroy(goKeyTop);goKeyTop = null;}
		if(goKeyUnder){Destroy(goKeyUnder);goKeyUnder = null;}
		if(goZmCrystalOnDevil){Destroy(goZmCrystalOnDevil);goZmCrystalOnDevil = null;}
		if(goZmCrystalOnAngel){Destroy(goZmCrystalOnAngel);goZmCrystalOnAngel = null;}
		if(gameManagerObj.goGalleryItem){Destroy(gameManagerObj.goGalleryItem);gameManagerObj.goGalleryItem = null;}
		if(goZmView2Lock){Destroy(goZmView2Lock);goZmView2Lock = null;}

	}

	//鍵穴クリック
	private void keyHoleClick (){
		// The chosen-item flags are checked in order 1 to 4 and only the first match is used; each
		// ice key can be spent once. A spent key is consumed, the pole overlay removed and the
		// key's zoom reopened in its broken state.
		if(gameManagerObj.bItem1ChoiceFlg && !bIceKey1BreakFlg){
			gameManagerObj.costItemIcon(gameManagerObj.item1IconObj,gameManagerObj.item1IconGbm);
			bIceKey1BreakFlg = true;
			Destroy(goZmView2Lock);goZmView2Lock = null;
			zoomArr = new string[]{"1","Item1"};
			zoomStartClick(zoomArr);
			AudioMng.instance.playSE("asBreakSE");
		}else if(gameManagerObj.bItem2ChoiceFlg && !bIceKey2BreakFlg){
			gameManagerObj.costItemIcon(gameManagerObj.item2IconObj,gameManagerObj.item2IconGbm);
			bIceKey2BreakFlg = true;
			Destroy(goZmView2Lock);goZmView2Lock = null;
			zoomArr = new string[]{"1","Item2"};
			zoomStartClick(zoomArr);
		}else if(gameManagerObj.bItem3ChoiceFlg && !bIceKey3BreakFlg){
			AudioMng.instance.playSE("asBreakSE");
			gameManagerObj.costItemIcon(gameManagerObj.item3IconObj,gameManagerObj.item3IconGbm);
			bIceKey3BreakFlg = true;
			Destroy(goZmView2Lock);goZmView2Lock = null;
			zoomArr = new string[]{"1","Item3"};
			zoomStartClick(zoomArr);
			AudioMng.instance.playSE("asBreakSE");
		}else if(gameManagerObj.bItem4ChoiceFlg && !bIceKey4BreakFlg){
			gameManagerObj.costItemIcon(gameManagerObj.item4IconObj,gameManagerObj.item4IconGbm);
			bIceKey4BreakFlg = true;
			Destroy(goZmView2Lock);goZmView2Lock = null;
			zoomArr = new string[]{"1","Item4"};
			zoomStartClick(zoomArr);
			AudioMng.instance.playSE("asBreakSE");
		}else if(gameManagerObj.bItem5ChoiceFlg && bKeyCompFlg){
			//Poleゲット前
			if(!gameManagerObj.bView2PoleLockFlg){
				poleClick("Open");
				return;
			}
			//アイテム破棄
			Destroy(goZmView2Lock);goZmView2Lock = null;
			//背景変更
			gameManagerObj.uisZmPoleCover.spriteName =  "bg2_ZmPoleOpen";
			//ポールをOPENにする
			gameManagerObj.gbmZmPoleCover.strArgument = "Close";
			bPoleCoverOpenFlg = true;
			// Clearing this flag is what lets later poleClick calls open and close the pole.
			gameManagerObj.bView2PoleLockFlg = false;
			
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/SnowCrystal", typeof(GameObject));
			goCrystal = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goCrystal,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
			
			//箱は空いたSE
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(15,"Common");

		} else if(!gameManagerObj.bView2PoleLockFlg){
			poleClick("Open");
		}
	}
	
	//アイテム使用用
	private void createKey () {
		// Joins the halves when the item 5 zoom is open with item 6 selected, or the item 6 zoom
		// is open with item 5 selected and the key not yet joined.
		if((bItem5ZoomFlg && gameManagerObj.bItem6ChoiceFlg) || (bItem6ZoomFlg && gameManagerObj.bItem5ChoiceFlg && !bKeyCompFlg)){
			if(bItem6ZoomFlg){
				// From the item 6 zoom, that zoom is closed and the item 5 zoom opened so the
				// result is shown there.
				zoomArr = new string[]{"1","Item6"};
				zoomEndClick(zoomArr);
				zoomArr = new string[]{"1","Item5"};
				zoomStartClick(zoomArr);
			}
			//メイン用
			//画像変更
			gameManagerObj.uisItem5Icon.spriteName = "Iconitem_stg5_Key";
			//アイテムを破棄
			gameManagerObj.costItemIcon(gameManagerObj.item6IconObj,gameManagerObj.item6IconGbm);
			Destroy(gameManagerObj.item6IconObj);gameManagerObj.item6IconObj = null;
			Destroy(gameManagerObj.goZmItem6);gameManagerObj.goZmItem6 = null;
			//ズームアイテム用
			newItem5Atlas = (UIAtlas)goItem5NewAtlasPrefab.GetComponent("UIAtlas");
			gameManagerObj.uisZmItem5Img.atlas = newItem5Atlas;
			gameManagerObj.uisZmItem5Img.spriteName = "item_stg5_Key";
			//キー組み合わせON
			gameManagerObj.goItemChoiceBg.SetActive(false);
			bKeyCompFlg = true;
			bItem5ZoomFlg = false;
			bItem6ZoomFlg = false;
			zoomArr = new string[]{"1","Item5"};
			zoomStartClick(zoomArr);
			AudioMng.instance.playSE("asItemGetSE");
		}
	}
	

	//エンゼルクリスタルクリック
	private void angelCrystalClick () {
		// Taps do nothing once the key is joined or the shelves are open. The count steps 1 to 8
		// and wraps, so a tap at 8 gives 1.
		if(bKeyCompFlg || bShelfOpenFlg){return;}
		AudioMng.instance.playSE("asCrystalSE");
		iAngelCrystalTapNum++;
		if(iAngelCrystalTapNum > 8){iAngelCrystalTapNum = 1;}
		// Both the zoom and view 3 sprites are written, using the references stored when the
		// AngelTop zoom and view 3 built them.
		uisZmAngelCrystal.spriteName = "stg5_bg3ZmEngel_Crystal"+iAngelCrystalTapNum.ToString();
		uisAngelCrystal.spriteName = "stg5_bg3_Engel_Crystal"+iAngelCrystalTapNum.ToString();

	}
	//デビルクリスタルクリック
	private void devilCrystalClick () {
		// Same rules as the angel crystal, on the devil counter.
		if(bKeyCompFlg || bShelfOpenFlg){return;}
		AudioMng.instance.playSE("asCrystalSE");
		iDevilCrystalTapNum++;
		if(iDevilCrystalTapNum > 8){iDevilCrystalTapNum = 1;}
		uisZmDevilCrystal.spriteName = "stg5_bg3ZmDevil_Crystal"+iDevilCrystalTapNum.ToString();
		uisDevilCrystal.spriteName = "stg5_bg3_Devil_Crystal"+iDevilCrystalTapNum.ToString();
	}

	//クリスタルONチェック
	private void jugdeCrystalTpaNum () {
		// Checked when AngelTop or DevilTop closes: with angel at 4 and devil at 6 nothing
		// happens; one more devil tap to 7 and closing the zoom solves it.
		if(iAngelCrystalTapJugeNum == iAngelCrystalTapNum && iDevilCrystalTapJugeNum == iDevilCrystalTapNum && !bShelfOpenFlg){
			// On success a glow is added under view 1's panel, the view 3 crystal fades to alpha 0
			// over one second, both shelf locks are released and bShelfOpenFlg stops a repeat.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/CrystalOnviewLight", typeof(GameObject));
			goCrystalOnviewLight = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goCrystalOnviewLight,gameManagerObj.goPanelView1,new Vector3(0,0,0));
			AudioMng.instance.playSE("asShineSE");
			//ゆっくり透明
			TweenAlpha.Begin(goCrystalOnview,1.0f,0f);
			gameManagerObj.bLockOnDevilLockFlg = false;
			gameManagerObj.bLockOnAngelLockFlg = false;
			bShelfOpenFlg = true;
		}
	}

	//ヒントクリック
	private void hintClick(){
		// Shows talk 0 of the Stg04 group, the same line rightPassClick uses.
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(0,"Stg04");
	}
	
	//カバンクリック
	private void bagClick (string actType) {
		gameManagerObj.baseBagClick(actType);
	}
	
	//窓　左窓　下書きクリック
	private void windowClick () {
		gameManagerObj.baseWindowClick();
	}

	//窓　右窓　ポールクリック
	private void poleClick (string actType) {
		//鍵開いてなかったら鍵開けろやめ
		if(gameManagerObj.bView2PoleLockFlg){
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14,"Common");
			AudioMng.instance.playSE("asDoorLockSE");
			return;
		}
		//オープンクローズ
		gameManagerObj.basePoleClick(actType);
		if(actType == "Close"){
			Destroy(goCrystal);goCrystal = null;
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/ZmView2Lock", typeof(GameObject));
			goZmView2Lock = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goZmView2Lock,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
		} else if(actType == "Open"){

			if(!gameManagerObj.item7GetFlg){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/SnowCrystal", typeof(GameObject));
				goCrystal = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goCrystal,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
			}
			Destroy(goZmView2Lock);goZmView2Lock = null;

		}
	}
	//窓　右窓　下書きクリック
	private void devilShelfClick (string actType) {
		//鍵開いてなかったら鍵開けろやめ
		if(gameManagerObj.bLockOnDevilLockFlg){
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14,"Common");
			AudioMng.instance.playSE("asDoorLockSE");
			return;
		}

		//オープンクローズ
		gameManagerObj.baseDevilShelfClick(actType);

		// Closing removes the key half and shows the shelf crystal, building it if absent or
		// reactivating it; opening shows the key half while item 6 is not owned and hides the
		// crystal.
		if(actType == "Close"){
			Destroy(goKeyUnder);goKeyUnder = null;
			if(!goZmCrystalOnDevil){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/DevilCrystalZmOnShlf", typeof(GameObject));
				goZmCrystalOnDevil = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goZmCrystalOnDevil,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
				uisZmCrystalOnDevil = (UISprite)goZmCrystalOnDevil.GetComponent("UISprite");
				// The open sprite also needs the angel lock off.
				if(!gameManagerObj.bLockOnDevilLockFlg && !gameManagerObj.bLockOnAngelLockFlg){
					uisZmCrystalOnDevil.spriteName = "stg5_bg5ZmShelfLeft_Open";
				}
			} else {
				goZmCrystalOnDevil.SetActive(true);
			}
		} else if(actType == "Open"){
			if(!gameManagerObj.item6GetFlg && !goKeyUnder){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/KeyUnder", typeof(GameObject));
				goKeyUnder = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goKeyUnder,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
			}
			if(goZmCrystalOnDevil){goZmCrystalOnDevil.SetActive(false);}
		}
	}
	//窓　右窓　下書きクリック
	private void queenShelfClick (string actType) {
		//鍵開いてなかったら鍵開けろやめ
		if(gameManagerObj.bLockOnQueenLockFlg){
			AudioMng.instance.playSE("asDoorLockSE");
			return;
		}

		//オープンクローズ
		gameManagerObj.baseQueenShelfClick(actType);
	}
	//窓　右窓　下書きクリック
	private void angelShelfClick (string actType) {
		//鍵開いてなかったら鍵開けろやめ
		if(gameManagerObj.bLockOnAngelLockFlg){
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14,"Common");
			AudioMng.instance.playSE("asDoorLockSE");
			return;
		}

		//オープンクローズ
		gameManagerObj.baseAngelShelfClick(actType);

		// Mirror of the devil shelf: closing swaps the key half for the shelf crystal, opening
		// shows the key half while item 5 is not owned.
		if(actType == "Close"){
			Destroy(goKeyTop);goKeyTop = null;
			if(!goZmCrystalOnAngel){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/AngelCrystalZmOnShlf", typeof(GameObject));
				goZmCrystalOnAngel = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goZmCrystalOnAngel,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
				uisZmCrystalOnAngel = (UISprite)goZmCrystalOnAngel.GetComponent("UISprite");
				if(!gameManagerObj.bLockOnDevilLockFlg && !gameManagerObj.bLockOnAngelLockFlg){
					uisZmCrystalOnAngel.spriteName = "stg5_bg5ZmShelfRight_Open";
				}
			} else {
				goZmCrystalOnAngel.SetActive(true);
			}
		} else if(actType == "Open"){
			if(!gameManagerObj.item5GetFlg && !goKeyTop){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage5/KeyTop", typeof(GameObject));
				goKeyTop = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goKeyTop,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
			}
			if(goZmCrystalOnAngel){goZmCrystalOnAngel.SetActive(false);}
		}
	}

	//扉クリック
	IEnumerator view6DoorClick () {
		// As an iterator, this body runs only when enumerated, as by StartCoroutine. With item 7
		// selected, the choice is cleared and the icon spent, the manager's useCrystal coroutine
		// starts at (80, 61, 0), and after four seconds the item objects are removed, the stage is
		// marked cleared and talk 6 starts.
		if(gameManagerObj.bItem7ChoiceFlg){
			//アイテム名と一致したものを取り除いてアイテム枠をONに
			gameManagerObj.bItem7ChoiceFlg = false;
			gameManagerObj.costItemIcon(gameManagerObj.item7IconObj,gameManagerObj.item7IconGbm);
			
			gameManagerObj.StartCoroutine("useCrystal",new Vector3(80f,61f,0f));
			yield return new WaitForSeconds(4);
			Destroy(gameManagerObj.item7IconObj);
			gameManagerObj.item7IconObj = null;
			Destroy(gameManagerObj.goZmItem7);
			gameManagerObj.goZmItem7 = null;
			//リソース破棄
			Resources.UnloadUnusedAssets();
			gameManagerObj.bStageClearFlg = true;
			gameManagerObj.GCtalkingframemanager.StartTalking(6);
		} else {
			gameManagerObj.baseView6DoorClick();
		}
	}
	//窓　左窓　左カーテンドアクリック
	private void curtainClick () {
		gameManagerObj.baseCurtainClick();
	}
	//窓　左窓　右穴　隙間から除くクリック
	private void rightPassClick () {
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(0,"Stg04");
	}
	//窓　左窓　鍵　ヒントクリック
	private void lockHintClick () {
		// Talk 1 of the Stg04 group.
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(1,"Stg04");
	}
	
	//商談　女神の指輪クリック
	private void view7Click () {
		gameManagerObj.baseView7Click();
	}
	
	//エンディング湖クリック
	private void lakeClick () {
		gameManagerObj.baseLakeClick();
	}
	
	private void crystalClick () {
		gameManagerObj.baseCrystalClick();
	}

	//Lock入力処理
	private void inputLockLeftPanel (string[] argumentArr) {
		// The manager handles the digit input first; then the four digit fields are joined as
		// text, so digits 1, 2, 3 and 4 give "1234", and compared with the left code.
		gameManagerObj.baseInputLockLeftPanel(argumentArr,strLockWordLeft);

		//入力した数字をマージ
		gameManagerObj.strLockTextLeft = gameManagerObj.iLockNumberLeft1.ToString()+gameManagerObj.iLockNumberLeft2.ToString()+
		gameManagerObj.iLockNumberLeft3.ToString()+gameManagerObj.iLockNumberLeft4.ToString();
		
		// This check does not look at the current lock flag, so each matching entry replays the
		// talk and sounds.
		if(strLockWordLeft == gameManagerObj.strLockTextLeft){

			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(15,"Common");
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			gameManagerObj.bLockOnDevilLockFlg = false;
			
			//箱は空いたSE
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			// The devil lock object is hidden and the manager's devil shelf cover is turned off.
			if(goZmLockOnDevil){goZmLockOnDevil.SetActive(false);}
			gameManagerObj.goZmDevilUnderCover.SetActive(false);
		}
	}
	//Lock入力処理
	private void inputLockRightPanel (string[] argumentArr) {
		// Same joining as the left lock, on the right digit fields.
		gameManagerObj.baseInputLockRightPanel(argumentArr,strLockWordRight);
		
		//入力した数字をマージ
		gameManagerObj.strLockTextRight = gameManagerObj.iLockNumberRight1.ToString()+gameManagerObj.iLockNumberRight2.ToString()+
		gameManagerObj.iLockNumberRight3.ToString()+gameManagerObj.iLockNumberRight4.ToString();
		
		// The right lock is accepted only while the angel shelf is still locked; after that, a
		// correct entry does nothing here.
		if(strLockWordRight == gameManagerObj.strLockTextRight && gameManagerObj.bLockOnAngelLockFlg){
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(15,"Common");
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			//エンゼルロックを解除
			gameManagerObj.bLockOnAngelLockFlg = false;
			//箱は空いたSE
			AudioMng.instance.playSE("asDoorKeyOpentSE");
		}
	}

	//Nicsクリック
	private void talkNics () {
		// Zoom sound, then talk 1.
		AudioMng.instance.playSE("asZoomSE");
		gameManagerObj.GCtalkingframemanager.StartTalking(1);
	}
}
