/*
 * Drives stage 2 of a room-escape game as a MonoBehaviour that holds the stage's own scene objects
 * and passes shared work to the GameManager found on the same GameObject. Button handlers named by
 * string (footer view changes, zoom start and end, item pickup, bag, box, puzzle taps) load
 * prefabs from Resources, parent them to GameManager panels, and destroy or hide them when the
 * view or zoom changes. A rotating-tile puzzle is tracked in puzzleNumArr and becomes solved when
 * its digit string matches a stored target, or when the pass dialog is used. Solving it unlocks
 * the box that holds the item used at the view 6 door to clear the stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Stage2 : MonoBehaviour
{
	//------------------ s1 Instantiate obj var ------------------
	private GameObject goDropParts1, goDropParts2, goDropParts3;
	private GameObject goMemo, goBox, goBoxOnChair,goZmBoxMarkOnChair;
	private GameObject goPuzzleOnView;
	private UISprite uisPuzzleOnView;
	private GameObject goIcePick;
	
	//------------------ base obj var ------------------
	protected GameObject masterObj;
	/// <summary>
	/// Shared stage controller; Awake must run before any other handler because every method here
	/// goes through it.
	/// </summary>
	protected GameManager gameManagerObj;

	//------------------ s1 Zoom obj var ------------------
	private GameObject goZmMemo;
	private GameObject goZmBox;
	private UISprite uisZmBox;
	private GameButtonManager gbmZmBox;
	/// <summary>
	/// Child "Mark" of the zoomed box; shown while the box is closed and the puzzle is solved,
	/// hidden while it is open.
	/// </summary>
	private GameObject goZmBoxMark;
	/// <summary>
	/// goZmPuzzle is only deactivated between zooms, so its tile rotations and placed pieces
	/// persist until the stage is cleared or the puzzle is passed.
	/// </summary>
	private GameObject goZmPuzzle, goZmPuzzleShine;
	private UISprite uisZmPuzzle;
	private GameObject goCrystal;
	private GameObject goPuzzle7;
	private UISprite uisPuzzle7;
	private GameObject goPuzzle12;
	private GameObject goPuzzle19;
	private UISprite uisPuzzle19;
	private GameObject goPuzzle23;
	private UISprite uisPuzzle23;
	private GameObject goPassPazzle;
	private GameObject goPassButton;
	
	//------------------ s1 local var ------------------
	private string[] zoomArr;
	/// <summary>
	/// Checked first in footerViewChangeClick; while false, view changes are ignored.
	/// </summary>
	private bool bMoveOKFlg = true;
	/// <summary>
	/// One rotation state per puzzle slot, index 0 to 30, each value cycling 1 to 4.
	/// </summary>
	private int[] puzzleNumArr;
	/// <summary>
	/// Count of puzzle slots still waiting for a piece; starts at 3 and drops by one as each of
	/// slots 23, 19 and 7 is filled.
	/// </summary>
	private int iPizzleLack = 3;
	/// <summary>
	/// Set once by solving or passing the puzzle; it unlocks the box, switches View4 and zoom
	/// sprites to the cleared look, and blocks further taps.
	/// </summary>
	private bool bPazzleCompFlg;
	private bool bPuzzle7SetFlg;
	private bool bPuzzle19SetFlg;
	private bool bPuzzle23SetFlg;
	/// <summary>
	/// Ensures talk 9 plays only on the first View6 visit after item 4 is held.
	/// </summary>
	private bool bView6TalkFlg;
	private string puzzleStr;
	private string strLockWord = "1589";
	private string secretWordShelf = "6425";
	private RaycastHit hit = new RaycastHit();
	private Ray ray = new Ray();
	/// <summary>
	/// Re-entry guard for puzzleTap; it is reset on every return path once set.
	/// </summary>
	private bool bPuzzlueRollingFlg;
	/// <summary>
	/// puzzleTap accepts the puzzle when the 31-digit string built from puzzleNumArr equals either
	/// this value or correctWord2.
	/// </summary>
	private string correctWord = "1224333232331221234124414421331";
	private string correctWord2 = "1224333232331221232124414421331";

	//------------------ base func ------------------
	void Awake (){
		// Root of this object's hierarchy.
		masterObj = gameObject.transform.root.gameObject;
		gameManagerObj = gameObject.GetComponent<GameManager>();
		// baseAwake runs before the stage number is stored, so anything it sets for the stage is
		// overwritten by the two assignments below.
		gameManagerObj.baseAwake ();
		//セレクト画面のGio用の変数
		GameinfoScript.challengeStageNum =2;
		gameManagerObj.iChalengeStage = 2;
	}

	void Start (){
		// Base setup runs first so goUIPanel and the other shared references exist before View1 is
		// looked up on it.
		gameManagerObj.baseStart ();
		gameManagerObj.iHintMaxPage = 4;
		gameManagerObj.iHintStartIndex = 3;
		//Cookie開始ダイアログ
		gameManagerObj.keyFlg = true;
		// View1 is found once here and reused as the parent panel for every view-level prefab in
		// this stage.
		gameManagerObj.goPanelView1 =gameManagerObj.goUIPanel.transform.FindChild ("View1").gameObject;
		//DropPart2
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage2/DropParts2",typeof(GameObject));
		goDropParts2 = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
		// ajustInstantiateObj parents the new object under View1 at local offset (0,0,0).
		gameManagerObj.ajustInstantiateObj (goDropParts2,gameManagerObj.goPanelView1,new Vector3(0,0,0));
		//bag
		gameManagerObj.goBag = gameManagerObj.goPanelView1.transform.FindChild("Bag").gameObject;
		//door
		gameManagerObj.goDoor = gameManagerObj.goPanelView1.transform.FindChild("Door").gameObject;
		
		//puzzle
		puzzleNumArr = new int[31];
		// A new int array is all zeros, so this sets every one of the 31 slots to 1; the starting
		// string is therefore thirty-one 1s.
		for(int iCnt = 0;iCnt <= 30;iCnt++){
			if(puzzleNumArr[iCnt] == 0){
				puzzleNumArr[iCnt] = 1;
			}
		}
		
		//Ans
		GameinfoScript.bBadEndFlg = false;
		// All four ending flags are cleared so endings from earlier play do not carry into this
		// stage.
		GameinfoScript.bNomalEnd1Flg = false;
		GameinfoScript.bNomalEnd2Flg = false;
		GameinfoScript.bTrueEndFlg = false;
	}

	void Update (){
	
	}

	/// <summary>
	/// Runs on each footer move to view 1 to 7; after the base step, each branch destroys the
	/// objects of the two neighbouring views (1 with 2 and 7, 7 with 6 and 1) and builds or reveals
	/// its own, then sets what a background tap calls.
	/// </summary>
	void footerViewChangeClick(int paramViewNumber){
		if(!bMoveOKFlg){
			return;
		}


		//表示objチェンジ前処理
		gameManagerObj.baseFooterViewChangeClick (paramViewNumber);

		//1=View1
		if(paramViewNumber == 1){
			//DropPart2
			if(!gameManagerObj.item2GetFlg){
				// Drop part 2 is rebuilt on each View1 visit until item 2 is taken.
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage2/DropParts2",typeof(GameObject));
				goDropParts2 = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
				gameManagerObj.ajustInstantiateObj (goDropParts2,gameManagerObj.goPanelView1,new Vector3(0,0,0));
			}
			
			//共通処理
			gameManagerObj.view2CommonObjDestroy ();
			gameManagerObj.view7CommonObjDestroy ();
			// Only View1 wires background taps to zoomText; every other view clears the function
			// name.
			gameManagerObj.gbmBg.functionName = "zoomText";

		//2=View2
		}else if(paramViewNumber == 2){
			//DropPart2
			if(goDropParts2){
				Destroy (goDropParts2);
				goDropParts2 = null;
			}

			//共通処理
			gameManagerObj.view1CommonObjDestroy ();
			gameManagerObj.view3CommonObjDestroy ();
			gameManagerObj.gbmBg.functionName = "";

		//3=View3
		}else if(paramViewNumber == 3){
			//memo
			if(goMemo){
				Destroy (goMemo);
				goMemo = null;
			}
			//box
			if(goBox){
				Destroy (goBox);
				goBox = null;
			}
			//puzzle
			if(goPuzzleOnView){
				Destroy (goPuzzleOnView);
				goPuzzleOnView = null;
			}

			//共通処理
			gameManagerObj.view2CommonObjDestroy ();
			gameManagerObj.view4CommonObjDestroy ();
			gameManagerObj.gbmBg.functionName = "";

		//4=View4
		}else if(paramViewNumber == 4){
			//DropPart3
			if(goDropParts3){
				Destroy (goDropParts3);
				goDropParts3 = null;
			}

			//共通処理
			gameManagerObj.view3CommonObjDestroy ();
			gameManagerObj.view5CommonObjDestroy ();
			
			//memo
			if(!goMemo){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage2/Memo",typeof(GameObject));
				goMemo = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
				gameManagerObj.ajustInstantiateObj (goMemo,gameManagerObj.goPanelView1,new Vector3(0,0,0));
				// Layer 2 is Unity's built-in Ignore Raycast layer, so these View4 objects do not
				// block the Physics.Raycast used by puzzleTap.
				goMemo.layer = 2;
			}else{
				goMemo.SetActive(true);
			}
			//box
			if(!goBox){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage2/Box",typeof(GameObject));
				goBox = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
				gameManagerObj.ajustInstantiateObj (goBox,gameManagerObj.goPanelView1,new Vector3(0,0,0));
				goBox.layer = 2;
			}else{
				goBox.SetActive(true);
			}
			//puzzle
			if(!goPuzzleOnView){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage2/PuzzleOnView",typeof(GameObject));
				goPuzzleOnView = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
				gameManagerObj.ajustInstantiateObj (goPuzzleOnView,gameManagerObj.goPanelView1,new Vector3(0,0,0));
				goPuzzleOnView.layer = 2;
				//クリア済み
				if(bPazzleCompFlg){
					uisPuzzleOnView = (UISprite)goPuzzleOnView.GetComponent("UISprite");
					uisPuzzleOnView.spriteName = "stg2_bg4_PazzleClear";
				}
			}else{
				goPuzzleOnView.SetActive(true);
			}
			gameManagerObj.gbmBg.functionName = "";
			// Both pole colliders are turned off while View4 is shown.
			gameManagerObj.bcPoleRightCollider.enabled = false;
			gameManagerObj.bcPoleLeftCollider.enabled = false;

		//5=View5
		}else if(paramViewNumber == 5){
			//共通処理
			gameManagerObj.view4CommonObjDestroy ();
			gameManagerObj.view6CommonObjDestroy ();
			//memo
			if(goMemo){
				Destroy(goMemo);
				goMemo = null;
			}
			//box
			if(goBox){
				Destroy(goBox);
				goBox = null;
			}
			//puzzle
			if(goPuzzleOnView){
				Destroy(goPuzzleOnView);
				goPuzzleOnView = null;
			}

			//loadPrefab
			if(!goDropParts3 && !gameManagerObj.item3GetFlg){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage2/DropParts3",typeof(GameObject));
				goDropParts3 = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
				gameManagerObj.ajustInstantiateObj (goDropParts3,gameManagerObj.goPanelView1,new Vector3(0,0,0));
			}
			gameManagerObj.gbmBg.functionName = "";

		//6=View6
		}else if(paramViewNumber == 6){
			//DropPart3
			if(goDropParts3){
				Destroy (goDropParts3);
				goDropParts3 = null;
			}

			//共通処理
			gameManagerObj.view5CommonObjDestroy ();
			gameManagerObj.view7CommonObjDestroy ();

			//アイテム4ゲットのとき
			if(!bView6TalkFlg && gameManagerObj.item4GetFlg){
				bView6TalkFlg = true;
				gameManagerObj.GCtalkingframemanager.StartTalking(9);
			}

			gameManagerObj.gbmBg.functionName = "";

		//7=view7
		}else if(paramViewNumber == 7){
			//DropPart2
			if(goDropParts2){
				Destroy (goDropParts2);
				goDropParts2 = null;
			}

			//共通処理
			gameManagerObj.view1CommonObjDestroy ();
			gameManagerObj.view6CommonObjDestroy ();
			gameManagerObj.gbmBg.functionName = "";
		}
	}
	//doorタップ後飛ぶ先
	void doorClick(){
		gameManagerObj.baseDoorClick ();
	}

	/// <summary>
	/// Each item case returns early if that item is already held, so a repeat pickup gives no icon,
	/// base call or sound; otherwise it sets the icon sprite, destroys the scene object, hands off
	/// to baseItemGet, then runs any follow-up.
	/// </summary>
	void itemGet(string itemType){

		switch(itemType){
			case "Item1":
				//self item 1
				if(gameManagerObj.item1GetFlg || !gameManagerObj.bItem5ChoiceFlg){
					return;
				}
				gameManagerObj.iconSpriteName = "Iconitem_stg2_PeaceX_Front";
				Destroy (goDropParts1);
				goDropParts1 = null;
				Resources.UnloadUnusedAssets();
				break;
			case "Item2":
				//self item 2
				if(gameManagerObj.item2GetFlg){
					return;
				}
				gameManagerObj.iconSpriteName = "Iconitem_stg2_PeaceT_Front";
				Destroy (goDropParts2);
				goDropParts2 = null;
				Resources.UnloadUnusedAssets();
				break;
			case "Item3":
				//self item 3
				if(gameManagerObj.item3GetFlg){
					return;
				}
				gameManagerObj.iconSpriteName = "Iconitem_stg2_PeaceL_Front";
				Destroy (goDropParts3);
				goDropParts3 = null;
				Resources.UnloadUnusedAssets();
				break;
			case "Item4":
				//self item4
				if(gameManagerObj.item4GetFlg){
					return;
				}
				gameManagerObj.iconSpriteName = "Iconitem_stg2_SnowCrystalBlue";
				Destroy (goCrystal);
				goCrystal = null;
				Resources.UnloadUnusedAssets();
				break;
			case "Item5":
				//self item5
				if(gameManagerObj.item5GetFlg){
					return;
				}
				gameManagerObj.iconSpriteName = "Iconitem_IcePic";
				Destroy (goIcePick);
				goIcePick = null;
				Resources.UnloadUnusedAssets();
				break;
		}

		//base処理
		gameManagerObj.baseItemGet (itemType,gameManagerObj.iconSpriteName);
		
		//Item1のときは、zoomArr = ["1","AngelTop"]; zoomStartClick(zoomArr);
		if (itemType == "Item1") {
			zoomArr = new string[]{"1","AngelTop"};
			zoomStartClick(zoomArr);
		}else if(itemType == "Item4"){
			//destroy box 
			Destroy(goZmBox);
			goZmBox = null;
			Destroy(goZmBoxMark);
			goZmBoxMark = null;
			gameManagerObj.GCtalkingframemanager.StartTalking(8);

		}else if(itemType == "Item5"){
			//open bag
			zoomArr = new string[]{"1","Bag"};
			zoomStartClick(zoomArr);
			gameManagerObj.uisZmBag.spriteName = "bg1_ZmBagOpen";
			gameManagerObj.gbmZmBag.strArgument = "Close";
		}

		//audioSE
		AudioMng.instance.playSE ("asItemGetSE");
	}

	void itemChoiceOn(string[] argumentArr){
		gameManagerObj.baseItemChoiceOn(argumentArr);
	}

	/// <summary>
	/// Flips the zoomed piece image; "Back" shows the back and stores "Front" as the next argument,
	/// so each click alternates the two faces. peaceTClick and peaceLClick do the same for items 2
	/// and 3.
	/// </summary>
	void peaceXClick(string clickType){
		//表（クリックしたら裏へ）
		if(clickType == "Back"){
			gameManagerObj.uisZmItem1Img.spriteName = "item_stg2_PeaceX_Back";
			gameManagerObj.gbmZmItem1.strArgument = "Front";

		//裏（クリックしたら表へ）
		}else{
			gameManagerObj.uisZmItem1Img.spriteName = "item_stg2_PeaceX_Front";
			gameManagerObj.gbmZmItem1.strArgument = "Back";
		}
		//audioSE
		AudioMng.instance.playSE ("asButtonSE");
	}

	void peaceTClick(string clickType){
		//表（クリックしたら裏へ）
		if(clickType == "Back"){
			gameManagerObj.uisZmItem2Img.spriteName = "item_stg2_PeaceT_Back";
			gameManagerObj.gbmZmItem2.strArgument = "Front";

			//裏（クリックしたら表へ）
		}else{
			gameManagerObj.uisZmItem2Img.spriteName = "item_stg2_PeaceT_Front";
			gameManagerObj.gbmZmItem2.strArgument = "Back";
		}
		//audioSE
		AudioMng.instance.playSE ("asButtonSE");
	}

	void peaceLClick(string clickType){
		//表（クリックしたら裏へ）
		if(clickType == "Back"){
			gameManagerObj.uisZmItem3Img.spriteName = "item_stg2_PeaceL_Back";
			gameManagerObj.gbmZmItem3.strArgument = "Front";
			
			//裏（クリックしたら表へ）
		}else{
			gameManagerObj.uisZmItem3Img.spriteName = "item_stg2_PeaceL_Front";
			gameManagerObj.gbmZmItem3.strArgument = "Back";
		}
		//audioSE
		AudioMng.instance.playSE ("asButtonSE");
	}

	/// <summary>
	/// argumentArr holds the zoom number as text in [0] and the target name in [1]; int.Parse
	/// throws if [0] is not an integer.
	/// </summary>
	void zoomStartClick(string[] argumentArr){

		int iZoomNumber = int.Parse (argumentArr[0]);
		string strName = argumentArr[1];

		//zoom表示前にアイテムの引数チェック
		if(!gameManagerObj.item1GetFlg && !gameManagerObj.bItem5ChoiceFlg && strName == "Item1"){
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(1,"Stg02");
			return;
		}

		//base処理
		zmObjAllNoneActive ();

		//ZmBgの表示
		gameManagerObj.baseZoomStartClick (strName,iZoomNumber);
		

		switch (strName){
		case "Item1":
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(7,"Item");
			gameManagerObj.uisZmItem1Img.spriteName = "item_stg2_PeaceX_Front";
			// For the item zooms the dialogue footer is wired to call zoomEndClick with the same
			// name and zoom number, so closing the line also closes the zoom.
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = strName;
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
			// The flip handler is only attached once the piece is actually held.
			if(gameManagerObj.item1GetFlg){
				gameManagerObj.gbmZmItem1.functionName = "peaceXClick";
				gameManagerObj.gbmZmItem1.strArgument = "Back";
			}
			break;
			
		case "Item2":
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(8,"Item");
			gameManagerObj.uisZmItem2Img.spriteName = "item_stg2_PeaceT_Front";
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = strName;
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
			if(gameManagerObj.item2GetFlg){
				gameManagerObj.gbmZmItem2.functionName = "peaceTClick";
				gameManagerObj.gbmZmItem2.strArgument = "Back";
			}
			break;
			
		case "Item3":
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(9,"Item");
			gameManagerObj.uisZmItem3Img.spriteName = "item_stg2_PeaceL_Front";
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = strName;
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
			if(gameManagerObj.item3GetFlg){
				gameManagerObj.gbmZmItem3.functionName = "peaceLClick";
				gameManagerObj.gbmZmItem3.strArgument = "Back";
			}
			break;
			
		case "Item4":
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(10,"Item");
			gameManagerObj.uisZmItem4Img.spriteName = "item_stg2_SnowCrystalBlue";
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = strName;
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
			break;
			
		case "Item5":
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(17,"Item");
			gameManagerObj.uisZmItem5Img.spriteName = "item_IcePic";
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = strName;
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
			break;
			//-------------------------------------
		case "Memo":
			if(!goZmMemo){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage2/ZmMemo",typeof(GameObject));
				goZmMemo = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
				gameManagerObj.ajustInstantiateObj (goZmMemo,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
			}else{
				goZmMemo.SetActive(true);
			}
			//ZmBG
			gameManagerObj.callZmBg();
			//ZmPole
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmPoleRight",typeof(GameObject));
			gameManagerObj.goZmPoleRight = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
			gameManagerObj.ajustInstantiateObj (gameManagerObj.goZmPoleRight,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
			break;
			
		case "Box":
			// zmObjAllNoneActive has just destroyed goZmBox, so it is rebuilt here and uisZmBox,
			// gbmZmBox and goZmBoxMark point at the new instance.
			if(!goZmBox){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage2/ZmBox",typeof(GameObject));
				goZmBox = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
				gameManagerObj.ajustInstantiateObj (goZmBox,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
				uisZmBox =  (UISprite)goZmBox.GetComponent("UISprite");
				gbmZmBox =  (GameButtonManager)goZmBox.GetComponent("GameButtonManager");
				//Mark
				goZmBoxMark = goZmBox.transform.FindChild("Mark").gameObject;
			}else{
				goZmBox.SetActive(true);
			}
			//ZmBG
			gameManagerObj.callZmBg();
			//クリア済み
			if(bPazzleCompFlg){
				goZmBoxMark.SetActive(true);
			}

			break;
		case "Puzzle":
			//puzzle
			if(!goZmPuzzle){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage2/ZmPuzzle",typeof(GameObject));
				goZmPuzzle = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
				gameManagerObj.ajustInstantiateObj (goZmPuzzle,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
				goPuzzle7 = goZmPuzzle.transform.FindChild("Puzzle7").gameObject;
				uisPuzzle7 = (UISprite)goPuzzle7.GetComponent("UISprite");
				goPuzzle19 = goZmPuzzle.transform.FindChild("Puzzle19").gameObject;
				uisPuzzle19 = (UISprite)goPuzzle19.GetComponent("UISprite");
				goPuzzle23 = goZmPuzzle.transform.FindChild("Puzzle23").gameObject;
				uisPuzzle23 = (UISprite)goPuzzle23.GetComponent("UISprite");
				uisZmPuzzle =  (UISprite)goZmPuzzle.GetComponent("UISprite");
				goZmPuzzleShine = goZmPuzzle.transform.FindChild("Shine").gameObject;
				goPassButton = goZmPuzzle.transform.FindChild("ButtonPass").gameObject;
			}else{
				goZmPuzzle.SetActive(true);
			}
			//ZmBG
			gameManagerObj.callZmBg();
			//ZmPole
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmPoleLeft",typeof(GameObject));
			gameManagerObj.goZmPoleLeft = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
			gameManagerObj.ajustInstantiateObj (gameManagerObj.goZmPoleLeft,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
			break;
			
		case "AngelTop":
			//loadPrefab
			if(!goDropParts1 && !gameManagerObj.item1GetFlg){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage2/DropParts1",typeof(GameObject));
				goDropParts1 = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
				gameManagerObj.ajustInstantiateObj (goDropParts1,gameManagerObj.goZmAngelTop,new Vector3(0,0,0));
			}else if(goDropParts1 && !gameManagerObj.item1GetFlg){
				goDropParts1.SetActive(true);
			}
			break;
			
		case "Throne":
			//loadPrefab
			if(!goBoxOnChair){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage2/ZmBoxOnChair",typeof(GameObject));
				goBoxOnChair = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
				gameManagerObj.ajustInstantiateObj (goBoxOnChair,gameManagerObj.goZmThrone,new Vector3(0,0,0));
				//Mark
				goZmBoxMarkOnChair = goBoxOnChair.transform.FindChild("Mark").gameObject;
			}else{
				goBoxOnChair.SetActive(true);
			}
			//クリア済み
			if(bPazzleCompFlg){
				goZmBoxMarkOnChair.SetActive(true);
			}

			break;

		case "QueenTop":
			//card get
			if(PlayerPrefs.GetInt("iGalleryNo02") != 1){
				//loadPrefab
				if(!gameManagerObj.goGalleryItem){
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage2/GalleryCard",typeof(GameObject));
					gameManagerObj.goGalleryItem = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
					gameManagerObj.ajustInstantiateObj (gameManagerObj.goGalleryItem,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
				}
			}
			break;
		}
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Takes the same two-entry argument array as zoomStartClick; after the base end step it tears
	/// down or chains per target.
	/// </summary>
	void zoomEndClick(string[] argumentArr){
		
		int iZoomNumber = int.Parse (argumentArr[0]);
		string strName = argumentArr[1];
		gameManagerObj.baseZoomEndClick (strName,iZoomNumber);

		switch (strName){
		case "Item1":

			break;
		case "Item4":
			// Closing the item 4 zoom before item 4 is held drops back into the box zoom, drawn
			// open with the crystal inside.
			if(!gameManagerObj.item4GetFlg){
				//zmBok
				// zoomStartClick runs first because it rebuilds goZmBox and sets uisZmBox,
				// gbmZmBox and goZmBoxMark, which the lines below depend on.
				zoomStartClick (new string[]{"1","Box"});
				uisZmBox.spriteName = "stg2_bg4ZmChair_ZmBoxOpen";
				gbmZmBox.strArgument = "Close";
				goZmBoxMark.SetActive(false);
				//item
				if(!goCrystal){
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage2/Crystal",typeof(GameObject));
					goCrystal = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
					// The crystal is parented to the zoomed box so it is destroyed along with it.
					gameManagerObj.ajustInstantiateObj (goCrystal,goZmBox,new Vector3(0,0,0));
				}else{
					goCrystal.SetActive(true);
				}
			}
			break;
			//-------------------------------------
		case "Memo":
			Destroy (goZmMemo);
			goZmMemo = null;
			Destroy (gameManagerObj.goZmPoleRight);
			gameManagerObj.goZmPoleRight = null;
			break;
		case "Box":
			Destroy (goZmBox);
			goZmBox = null;
			//call zmThrone
			zoomStartClick (new string[]{"1","Throne"});
			break;
		case "Puzzle":
			goZmPuzzle.SetActive(false);
			//zmが見えてないとき
			if(bPazzleCompFlg){
				// This path calls GetComponent on goPuzzleOnView, so it expects the View4 puzzle
				// object to exist when the puzzle zoom closes.
				uisPuzzleOnView = (UISprite)goPuzzleOnView.GetComponent("UISprite");
				uisPuzzleOnView.spriteName = "stg2_bg4_PazzleClear";
			}
			Destroy (gameManagerObj.goZmPoleLeft);
			gameManagerObj.goZmPoleLeft = null;
			break;
		case "AngelTop":
			Destroy (goDropParts1);
			goDropParts1 = null;
			break;
		case "Throne":
			Destroy (goBoxOnChair);
			goBoxOnChair = null;
			break;
		case "QueenTop":
			Destroy (gameManagerObj.goGalleryItem);
			gameManagerObj.goGalleryItem = null;
			break;
		}
		Resources.UnloadUnusedAssets();
	}
	//Zoomオブジェクトを非表示にする
	void zmObjAllNoneActive(){
		gameManagerObj.baseZmObjAllNoneActive ();
		
		if(goZmBox){
			Destroy (goZmBox);
			goZmBox = null;
		}
		if(goZmPuzzle){
			goZmPuzzle.SetActive(false);
		}
		if(goZmMemo){
			Destroy (goZmMemo);
			goZmMemo = null;
		}
		if(goCrystal){
			Destroy (goCrystal);
			goCrystal = null;
		}
		if(gameManagerObj.goGalleryItem){
			Destroy (gameManagerObj.goGalleryItem);
			gameManagerObj.goGalleryItem = null;
		}
		if(gameManagerObj.goZmPoleRight){
			Destroy (gameManagerObj.goZmPoleRight);
			gameManagerObj.goZmPoleRight = null;
		}
		if(gameManagerObj.goZmPoleLeft){
			Destroy (gameManagerObj.goZmPoleLeft);
			gameManagerObj.goZmPoleLeft = null;
		}
	}
	//開始画面からのbag画面
	void bagClick(string actType){
		gameManagerObj.baseBagClick (actType);
		//zmbagClose
		if(actType == "Close"){
			if(goIcePick){
				goIcePick.SetActive(false);
			}

		}else if(actType == "Open"){
			//Itemゲット後は、アイテム非表示
			if(gameManagerObj.item5GetFlg){
				return;
			}
			if(!goIcePick){
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/IcePick",typeof(GameObject));
				goIcePick = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
				gameManagerObj.ajustInstantiateObj (goIcePick,gameManagerObj.goZmBag,new Vector3(0,0,0));
			}else{
				goIcePick.SetActive(true);
			}
		}
	}

	/// <summary>
	/// The box stays locked with a lock sound and line until the puzzle is solved; afterwards
	/// actType toggles it, each branch storing the opposite word as the next argument.
	/// </summary>
	void boxClick(string actType){
		//puzzle is not completed
		if(!bPazzleCompFlg){
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14,"Common");
			AudioMng.instance.playSE("asDoorLockSE");
			return;
		}
		AudioMng.instance.playSE ("asDoorKeyOpentSE");

		if(actType == "Close"){
			if(goCrystal){
				goCrystal.SetActive(false);
			}
			uisZmBox.spriteName = "stg2_bg4ZmChair_ZmBoxClose";
			gbmZmBox.strArgument = "Open";
			goZmBoxMark.SetActive(true);

		}else if(actType == "Open"){
			//Itemゲット後は、アイテム非表示
			if(!gameManagerObj.item4GetFlg){
				if(!goCrystal){
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage2/Crystal",typeof(GameObject));
					goCrystal = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
					gameManagerObj.ajustInstantiateObj (goCrystal,goZmBox,new Vector3(0,0,0));
				}else{
					goCrystal.SetActive(true);
				}
			}
			uisZmBox.spriteName = "stg2_bg4ZmChair_ZmBoxOpen";
			gbmZmBox.strArgument = "Close";
			goZmBoxMark.SetActive(false);
		}
	}

	/// <summary>
	/// Tapping the puzzle before it is solved plays the same hint line used for a wrong piece in
	/// puzzleTap.
	/// </summary>
	void pazzleClick(){
		//puzzleをクリアしているときは以下の処理を実行しない
		if(bPazzleCompFlg){
			return;
		}

		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(0,"Stg02");
	}

	/// <summary>
	/// The gallery card zoom opens only while item 5 is selected; otherwise the same line as the
	/// Item1 check in zoomStartClick plays.
	/// </summary>
	void cardGet(){
		if (gameManagerObj.bItem5ChoiceFlg) {
			gameManagerObj.galleryZm(2);
		} else {
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(1,"Stg02");
		}
	}

	void windowClick(){
		gameManagerObj.baseWindowClick ();
	}

	void poleClick(string actType){
		gameManagerObj.basePoleClick (actType);
	}

	void devilShelfClick(string actType){
		gameManagerObj.baseDevilShelfClick (actType);
	}

	void queenShelfClick(string actType){
		gameManagerObj.baseQueenShelfClick (actType);
	}

	void angelShelfClick(string actType){
		gameManagerObj.baseAngelShelfClick (actType);
	}

	/// <summary>
	/// Coroutine: with item 4 selected it plays the GameManager's useCrystal animation at
	/// (-88,70,0), waits 4 seconds, removes item 4's icon and zoom, marks the stage cleared, plays
	/// talk 10 and destroys the puzzle zoom; without item 4 selected it only runs the base door
	/// handling.
	/// </summary>
	IEnumerator view6DoorClick(){
		//アイテムを所持していない、ドアのオブジェクトを押したときbaseのみを実行
		if(gameManagerObj.bItem4ChoiceFlg){
			//bgを非表示に
			if(gameManagerObj.goItemChoiceBg){
				gameManagerObj.goItemChoiceBg.SetActive(false);
			}
			// The selection flag is cleared before the wait so a second tap during the 4 seconds
			// takes the base branch.
			gameManagerObj.bItem4ChoiceFlg = false;
			gameManagerObj.StartCoroutine("useCrystal",new Vector3(-88f,70f,0));
			yield return new WaitForSeconds (4f);

			Destroy (gameManagerObj.item4IconObj);
			gameManagerObj.item4IconObj = null;
			Destroy (gameManagerObj.goZmItem4);
			gameManagerObj.goZmItem4 = null;
			
			Resources.UnloadUnusedAssets();
			gameManagerObj.bStageClearFlg = true;
			gameManagerObj.GCtalkingframemanager.StartTalking(10);

			// The cached puzzle piece references are nulled along with the destroyed zoom so
			// nothing touches the removed children.
			Destroy (goZmPuzzle);
			goZmPuzzle = null;
			goPuzzle7 = null;
			goPuzzle19 = null;
			goPuzzle23 = null;
				
		}else{
			gameManagerObj.baseView6DoorClick ();
		}
	}

	void curtainClick(){
		gameManagerObj.baseCurtainClick ();
	}

	void view7Click(){
		gameManagerObj.baseView7Click ();
	}

	void lakeClick(){
		gameManagerObj.baseLakeClick ();
	}

	void crystalClick(){
		gameManagerObj.baseCrystalClick ();
	}

	/// <summary>
	/// iPuzzleNum indexes puzzleNumArr, so it must be 0 to 30; the counter is keyed by this number
	/// while the rotation is applied to whatever object the ray hits, so each piece must report its
	/// own slot number.
	/// </summary>
	void puzzleTap(int iPuzzleNum){
		//パズルをクリアしているときは以下の処理を実行しない
		if(bPazzleCompFlg || bPuzzlueRollingFlg){
			return;
		}
		bPuzzlueRollingFlg = true;
		
		puzzleStr = string.Empty;
		
		// A ray from the main camera through the pointer must hit a collider tagged "Puzzle"
		// within 10 units, or nothing changes.
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray, out hit, 10)){
			if(hit.collider.gameObject.CompareTag("Puzzle")){
				
				//23
				if(iPuzzleNum == 23 && !bPuzzle23SetFlg){
					if(gameManagerObj.bItem1ChoiceFlg){
						
						uisPuzzle23.enabled = true;
						// The placed item's icon is spent, its selection cleared, and its icon and
						// zoom objects destroyed, so each piece can be placed once.
						gameManagerObj.costItemIcon( gameManagerObj.item1IconObj,gameManagerObj.item1IconGbm);
						iPizzleLack = iPizzleLack - 1;
						gameManagerObj.bItem1ChoiceFlg = false;
						bPuzzle23SetFlg = true;
						//destroy
						Destroy(gameManagerObj.item1IconObj);
						gameManagerObj.item1IconObj = null;
						Destroy(gameManagerObj.goZmItem1);
						gameManagerObj.goZmItem1 = null;
						Resources.UnloadUnusedAssets();
						//audioSE
						AudioMng.instance.playSE ("asItemGetSE");
					}else{
						gameManagerObj.GCtalkingframemanager.StartTalkingSolo(0,"Stg02");
					}
					bPuzzlueRollingFlg = false;
					return;
				}
				//19
				if(iPuzzleNum == 19 && !bPuzzle19SetFlg){
					if(gameManagerObj.bItem2ChoiceFlg){
						
						uisPuzzle19.enabled = true;
						gameManagerObj.costItemIcon( gameManagerObj.item2IconObj,gameManagerObj.item2IconGbm);
						iPizzleLack = iPizzleLack - 1;
						gameManagerObj.bItem2ChoiceFlg = false;
						bPuzzle19SetFlg = true;
						//destroy
						Destroy(gameManagerObj.item2IconObj);
						gameManagerObj.item2IconObj = null;
						Destroy(gameManagerObj.goZmItem2);
						gameManagerObj.goZmItem2 = null;
						Resources.UnloadUnusedAssets();
						//audioSE
						AudioMng.instance.playSE ("asItemGetSE");
					}else{
						gameManagerObj.GCtalkingframemanager.StartTalkingSolo(0,"Stg02");
					}
					bPuzzlueRollingFlg = false;
					return;
				}
				//7
				if(iPuzzleNum == 7 && !bPuzzle7SetFlg){
					if(gameManagerObj.bItem3ChoiceFlg){
						
						uisPuzzle7.enabled = true;
						gameManagerObj.costItemIcon( gameManagerObj.item3IconObj,gameManagerObj.item3IconGbm);
						iPizzleLack = iPizzleLack - 1;
						gameManagerObj.bItem3ChoiceFlg = false;
						bPuzzle7SetFlg = true;
						//destroy
						Destroy(gameManagerObj.item3IconObj);
						gameManagerObj.item3IconObj = null;
						Destroy(gameManagerObj.goZmItem3);
						gameManagerObj.goZmItem3 = null;
						Resources.UnloadUnusedAssets();
						//audioSE
						AudioMng.instance.playSE ("asItemGetSE");
					}else{
						gameManagerObj.GCtalkingframemanager.StartTalkingSolo(0,"Stg02");
					}
					bPuzzlueRollingFlg = false;
					return;
				}
				// Once filled, slot 23 takes no further taps; filled slots 19 and 7 fall through
				// and rotate like any other tile.
				if(iPuzzleNum == 23 && bPuzzle23SetFlg){
					bPuzzlueRollingFlg = false;
					return;
				}
				//audioSE
				AudioMng.instance.playSE ("asSafeButtonSE");
				
				// Each tap advances the slot's value by one, wrapping 4 back to 1, to match the
				// 90-degree turn below; e.g. a slot at 4 becomes 1 after a full turn.
				puzzleNumArr[iPuzzleNum] = puzzleNumArr[iPuzzleNum] + 1;
				if(puzzleNumArr[iPuzzleNum] > 4){
					puzzleNumArr[iPuzzleNum] = 1;
				}
				
				hit.collider.gameObject.transform.Rotate(0, 0, 90f);
				
				// Rebuilds the full 31-character state, slot 0 first; from the start state, one
				// tap on slot 5 changes only the sixth character from 1 to 2.
				for(int iCnt =0;iCnt <= 30; iCnt++){
					puzzleStr = puzzleStr + puzzleNumArr[iCnt].ToString();
				}
				
				//correct
				if(correctWord == puzzleStr || correctWord2 == puzzleStr){
					//audioSE
					AudioMng.instance.playSE ("asItemGetSE");
					//hide button and shine show
					Destroy (goPassButton);
					goPassButton = null;
					goZmPuzzleShine.SetActive(true);
					if(goZmBoxMark){
						goZmBoxMark.SetActive(true);
					}
					//pazzle comp FLG ON
					bPazzleCompFlg = true;
					gameManagerObj.GCtalkingframemanager.StartTalkingSolo(16,"Common");
				}
			}
		}

		// Reached on every non-early path, including a missed raycast, so the guard never stays
		// set.
		bPuzzlueRollingFlg = false;	
	}

	/// <summary>
	/// Plays the zoom sound and talk 2.
	/// </summary>
	void talkNics(){
		AudioMng.instance.playSE ("asZoomSE");
		gameManagerObj.GCtalkingframemanager.StartTalking(2);
	}

	/// <summary>
	/// Opens the pass dialog on the zoom panel; ignored once the puzzle is solved.
	/// </summary>
	void callPassDialog(){
		if(bPazzleCompFlg){
			return;
		}
		AudioMng.instance.playSE ("asButtonSE");
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage2/PassPuzzle",typeof(GameObject));
		goPassPazzle = Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation) as GameObject;
		gameManagerObj.ajustInstantiateObj (goPassPazzle,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
	}

	/// <summary>
	/// Closes the pass dialog with a button sound and frees unused assets.
	/// </summary>
	void destroyDailog(){
		AudioMng.instance.playSE ("asButtonSE");
		Destroy (goPassPazzle);
		goPassPazzle = null;
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// Skips the puzzle: marks items 1 to 3 as held, starts the AdsManager full-screen coroutine,
	/// and reaches the same solved state as puzzleTap.
	/// </summary>
	void passPuzzle(){
		if(bPazzleCompFlg){
			return;
		}
		//item
		gameManagerObj.item1GetFlg = true;
		gameManagerObj.item2GetFlg = true;
		gameManagerObj.item3GetFlg = true;
		
		//imobile
		AdsManager.Instance.StartCoroutine("ImobileFullScreenVIew");
		
		//audioSE
		AudioMng.instance.playSE ("asButtonSE");
		destroyDailog ();
		Destroy (goPassButton);
		goPassButton = null;
		//puzzleObj all delete
		GameObject[] puzzleObjects = GameObject.FindGameObjectsWithTag("Puzzle");
		foreach(GameObject puzzleObject in puzzleObjects) {
			Destroy(puzzleObject);
		}
		puzzleObjects = null;
		//puzzle12のみ削除
		goPuzzle12 = goZmPuzzle.transform.FindChild ("Puzzle12").gameObject;
		Destroy(goPuzzle12);
		goPuzzle12 = null;
		//not Use
		Resources.UnloadUnusedAssets();
		
		goZmPuzzleShine.SetActive(true);
		if(goZmBoxMark){
			goZmBoxMark.SetActive(true);
		}
		
		//pazzle comp FLG ON
		bPazzleCompFlg = true;
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(16,"Common");
	}

}
