/*
 * Runs stage 7 of a puzzle game through private handlers that buttons reach by name. Button
 * components hold names such as "zoomEndClick" or "talkNics" in functionName. The GameManager on
 * the same GameObject does the shared work in its base* methods and holds most of the state: item
 * flags, lock dial indices and UI references. Footer taps go through footerViewChangeClick, which
 * builds the current view's prefabs and removes those of the neighbouring views. Close-ups open
 * through zoomStartClick, which first clears every close-up object with zmObjAllNoneActive, and
 * close through zoomEndClick. A four-dial letter lock on the pole reveals the SnowCrystal item, a
 * 4x4 tile grid unlocks the throne close-up, and selecting item 2 before tapping the view 6 door
 * marks the stage clear.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// Must sit on the same GameObject as GameManager, because Awake fetches it with
/// gameObject.GetComponent and every handler goes through that reference.
/// </summary>
public class Stage7 : MonoBehaviour {
	
	/// <summary>
	/// Instance of the View2Lock prefab, created when view 2 is entered and destroyed when the
	/// footer moves to view 1 or view 3.
	/// </summary>
	private GameObject goView2Lock;
	/// <summary>
	/// Holds the ZmLock dial close-up built by callLockPanel. It is removed when the lock opens,
	/// when the pole close-up ends, when an item pickup reopens the pole, and by
	/// zmObjAllNoneActive.
	/// </summary>
	private GameObject goZmView2Lock;
	
	/// <summary>
	/// Memo and Puzzle are created together on entering view 4 and destroyed on moving to view 3 or
	/// view 5.
	/// </summary>
	private 	GameObject	goPuzzle;
	/// <summary>
	/// Tile grid close-up (ZmPuzzle or ZmPuzzleComp). puzzleTap looks up its children "Puzzle1" to
	/// "Puzzle16" by name, so it must exist while taps arrive.
	/// </summary>
	private 	GameObject	goZmPuzzle;
	private 	GameObject	goZmPuzzleShine;
	private 	UISprite	uisZmPuzzle;
	private 	GameObject	goMemo;
	private 	GameObject	goZmMemo;
	/// <summary>
	/// Collider shown over the throne close-up. Its button component is kept in gbmChairCollider,
	/// whose strArgument chairClick flips between "Open" and "Close".
	/// </summary>
	private 	GameObject	goChairCollider;
	/// <summary>
	/// Non-null only while the throne is drawn open. chairClick's "Open" branch and zoomEndClick's
	/// Item1 branch test it so that they do not create a second copy.
	/// </summary>
	private 	GameObject	goZmChairOpen;
	/// <summary>
	/// Mirror prefab laid over the open throne. chairClick shows it only while item 1 is not taken.
	/// </summary>
	private 	GameObject	goMirror;
	private 	GameButtonManager	gbmChairCollider;
	
	/// <summary>
	/// Hint prefab for view 5, destroyed on moving to view 4 or view 6.
	/// </summary>
	private 	GameObject	goHint;
	/// <summary>
	/// The hint close-up, used both alone and under goZmHintMirror in the "HintMirror" close-up.
	/// </summary>
	private 	GameObject	goZmHint;
	private 	GameObject	goZmHintMirror;
	
	/// <summary>
	/// Root of this object's hierarchy, set once in Awake.
	/// </summary>
	protected GameObject masterObj;
	/// <summary>
	/// Shared stage manager. Item flags, lock indices, dialogue and most UI references are read and
	/// written through it rather than kept here.
	/// </summary>
	protected GameManager gameManagerObj;
	
	public GameObject	goItem5NewAtlasPrefab;
	private UIAtlas		newItem5Atlas;
	
	/// <summary>
	/// SnowCrystal instance in the zoom panel. It is created whenever the pole opens while item 2
	/// is not taken, and destroyed on pickup, on closing the pole and by zmObjAllNoneActive.
	/// </summary>
	public GameObject 	goCrystal;
	
	private bool		bMoveOKFlg 					= true;
	private bool		bPoleCoverOpenFlg			=  false;
	private bool		bShelfOpenFlg				=  false;
	private bool		bView6TalkFlg				=  false;
	/// <summary>
	/// Set once by puzzleTap when the grid is solved and never cleared in this class. It gates
	/// chairClick and makes the "PoleLeft" close-up load ZmPuzzleComp.
	/// </summary>
	private bool 		bPazzleCompFlg				= false;
	
	/// <summary>
	/// Compared with the four dial indices written as decimal numbers and joined, not with letters.
	/// </summary>
	private string		strLockWordRight			= "414237";
	/// <summary>
	/// Dial index 0 to 25 selects a letter from here with Substring(index, 1); that letter
	/// completes an "Alphabet" sprite name.
	/// </summary>
	private string 		allAlphabet					= "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
	
	private RaycastHit 				hit 		= new RaycastHit();
	private Ray						ray 		= new Ray();
	private string[] 				zoomArr 	= null;
	/// <summary>
	/// One character per slot of puzzleNumArr, slot 0 included, so its length must stay 17.
	/// </summary>
	private string 					correctWord	= "01111111111111111";
	/// <summary>
	/// Holds only 0 (off) or 1 (on) per tile once zoomStartClick has reset it.
	/// </summary>
	private int[]					puzzleNumArr;
	private string[] 				alphabetArr	= null;
	private string					puzzleStr;
				
	

	
	/// <summary>
	/// Neighbour tile numbers, computed afresh for each tap in puzzleTap and not used elsewhere.
	/// </summary>
	private int						iUpperPos;
	private int						iUnderPos;
	private int						iRightPos;
	private int						iLeftPos;
	
	
		
	/// <summary>
	/// Scratch references for the neighbour tile being toggled; puzzleTap clears them after each
	/// neighbour.
	/// </summary>
	private GameObject				changeObj;
	private UISprite			 	uisChangeObj;
	
	//***************************************
	//  Method
	//***************************************
	// < 初回読み込み時のみ使用 >
	// ★アクティブ状態にかかわらずよばれる。
	void Awake() {
		
		// 親階層システムオブジェクト参照
		masterObj = gameObject.transform.root.gameObject;
		// システムオブジェクト内の管理オブジェクトからスクリプト参照
		gameManagerObj = gameObject.GetComponent<GameManager>();
		// Runs right after the lookup. If GameManager is not on this GameObject, GetComponent
		// returns null and this call throws.
		gameManagerObj.baseAwake();
		
		// ★チャレンジステージだった場合のシステムの違いを吸収するためにステージインデックス番号を遷移前に格納しておく
		GameinfoScript.challengeStageNum = 7;
		// The stage index is stored before any scene change, so shared code can tell which stage
		// it is working with.
		gameManagerObj.iChalengeStage = 7;
		
	}
	
	// < Awake直後 >
	// ★アクティブ状態にかかわらずよばれる。
	void Start() {
		// Shared start-up runs first; the stage-specific values below are set after it.
		gameManagerObj.baseStart();
		
		// 先にstgNdata.csにステージ差異情報を格納する。
		gameManagerObj.iHintMaxPage		= 3;
		gameManagerObj.iHintStartIndex		= 17;
		gameManagerObj.keyFlg 				= true;
		
		// 参照の取得
		gameManagerObj.goPanelView1 		= gameManagerObj.goUIPanel.transform.FindChild("View1").gameObject;
		// The Nics button component is fetched by its type name and cast; view 1 later points its
		// functionName at talkNics.
		gameManagerObj.gbmNics				= (GameButtonManager)gameManagerObj.goNics.GetComponent("GameButtonManager");
		// Bag and Door are found by child name under View1. A missing child makes FindChild return
		// null and the .gameObject access throw.
		gameManagerObj.goBag				= gameManagerObj.goPanelView1.transform.FindChild("Bag").gameObject;
		gameManagerObj.goDoor				= gameManagerObj.goPanelView1.transform.FindChild("Door").gameObject;
		
		// The pole starts locked; inputLockPanel clears this flag only when the dial matches
		// strLockWordRight.
		gameManagerObj.bView2PoleLockFlg = true;

		// 17 slots are used so that tiles can be indexed from 1 to 16 directly; slot 0 is unused.
		puzzleNumArr	= new int[17];
		
		// All four ending flags on the static GameinfoScript are set false, so this stage starts
		// with none of them set.
		GameinfoScript.bBadEndFlg = false;
		GameinfoScript.bNomalEnd1Flg = false;
		GameinfoScript.bNomalEnd2Flg = false;
		GameinfoScript.bTrueEndFlg = false;
		
	}
	
	// < View移動時にもよばれる >
	// ★自身を含むアクティブ化された階層以下のObjのStart()直後にもよばれる。
	void Update() {

	}
	
	
	//************************************
	// フッターをクリックで画面遷移
	//************************************
	private void footerViewChangeClick(int paramViewNumber) {
		
		// While bMoveOKFlg is false, footer navigation is ignored.
		if (!bMoveOKFlg) {return;}
		
		// フッター切替時、共通処理を実処理
		gameManagerObj.baseFooterViewChangeClick(paramViewNumber);
		
		// Each view destroys the objects that belong to the views next to it in the footer order
		// and creates its own objects, so view-specific prefabs never pile up as the player moves
		// between views.
		if (paramViewNumber == 1) {
			
			// 呼ばれるオブジェクトを明確化！----------------------
			
			if (gameManagerObj.goGalleryItem) {
				// Views form a ring 1 to 7, so view 1 cleans up after both neighbours: the gallery
				// card belongs to view 7 and the lock to view 2.
				Destroy(gameManagerObj.goGalleryItem);
				gameManagerObj.goGalleryItem = null;
			}
			
			// Field is nulled right after Destroy because Destroy only takes effect after the
			// current frame; the null is what makes later checks treat it as gone at once.
			if (goView2Lock) {
				Destroy(goView2Lock);
				goView2Lock = null;
			}
			//-----------------------------------------------
			// System UI
			gameManagerObj.gbmNics				= (GameButtonManager)gameManagerObj.goNics.GetComponent("GameButtonManager");
			// In view 1 the Nics button calls talkNics with argument 0.
			gameManagerObj.gbmNics.functionName		= "talkNics";
			gameManagerObj.gbmNics.intArgument		= 0;
			
			// 廃棄
			gameManagerObj.view2CommonObjDestroy();
			// Shared objects of views 2 and 7, the two neighbours of view 1, are removed by the
			// manager.
			gameManagerObj.view7CommonObjDestroy();
			
			// Progress UI
			gameManagerObj.gbmBg.functionName		= "zoomText";
			
		} else if (paramViewNumber == 2) {
			
			// 表示
			gameManagerObj.goLoadPrefab =  (GameObject)Resources.Load("Prefabs/GameSecne/View2/View2Lock", typeof(GameObject));
			// The lock prefab is destroyed again when the player leaves for view 1 or view 3.
			goView2Lock = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation );
			// Lock prefab is handed to ajustInstantiateObj with the View1 panel and a zero offset,
			// as every view prefab in this method is.
			gameManagerObj.ajustInstantiateObj(goView2Lock, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));
			
			//-----------------------------------------------
			// 廃棄
			gameManagerObj.view1CommonObjDestroy();
			// Neighbours of view 2 are views 1 and 3.
			gameManagerObj.view3CommonObjDestroy();
			
			// Progress UI
			gameManagerObj.gbmBg.functionName		= "";
			
		} else if (paramViewNumber == 3) {
			
			// 追加
			if (goMemo) {
				// Memo and Puzzle belong to view 4, next to view 3.
				Destroy(goMemo);
				goMemo = null;
			}
			if (goPuzzle) {
				// Nulled for the same reason as goMemo, so that view 5 or a return to view 4 sees
				// no leftover reference.
				Destroy(goPuzzle);
				goPuzzle = null;
			}
			
			// View 2 is the other neighbour of view 3, so its lock is removed here too.
			if (goView2Lock) {
				Destroy(goView2Lock);
				goView2Lock = null;
			}
			
			//-----------------------------------------------
			// 廃棄
			gameManagerObj.view2CommonObjDestroy();
			gameManagerObj.view4CommonObjDestroy();
			
			// Progress UI
			gameManagerObj.gbmBg.functionName		= "";
			
		} else if (paramViewNumber == 4) {
			
			// Hint belongs to view 5, next to view 4.
			if (goHint) {
				Destroy(goHint);
				goHint = null;
			}
			
			// 表示
			gameManagerObj.goLoadPrefab =  (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/Memo", typeof(GameObject));
			// Memo is created each time view 4 is entered; the neighbouring views destroy it, so
			// only one copy stays alive while moving one step at a time.
			goMemo = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation );
			gameManagerObj.ajustInstantiateObj(goMemo, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));
			
			// 表示
			gameManagerObj.goLoadPrefab 		=  (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/Puzzle", typeof(GameObject));
			// Puzzle prefab sits on the same panel as the Memo.
			goPuzzle = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation );
			gameManagerObj.ajustInstantiateObj(goPuzzle, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));
			
			//-----------------------------------------------
			// 廃棄
			gameManagerObj.view3CommonObjDestroy();
			// Neighbours of view 4 are views 3 and 5.
			gameManagerObj.view5CommonObjDestroy();
			
			// Progress UI
			gameManagerObj.gbmBg.functionName		= "";
			
		} else if (paramViewNumber == 5) {
			
			// 廃棄
			if (goMemo) {
				// Leaving view 4 for view 5 removes its Memo and Puzzle.
				Destroy(goMemo);
				goMemo = null;
			}
			
			if (goPuzzle) {
				Destroy(goPuzzle);
				goPuzzle = null;
			}
			
			// 表示
			gameManagerObj.goLoadPrefab =  (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/Hint", typeof(GameObject));
			// Hint is shown in view 5 and destroyed on moving to view 4 or view 6.
			goHint = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation );
			gameManagerObj.ajustInstantiateObj(goHint, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));
			
			// 廃棄
			gameManagerObj.view4CommonObjDestroy();
			// Neighbours of view 5 are views 4 and 6.
			gameManagerObj.view6CommonObjDestroy();
			
			// Progress UI
			gameManagerObj.gbmBg.functionName		= "";
			
		} else if (paramViewNumber == 6) {
			
			
			// View 6 removes the Hint from view 5 and the gallery card from view 7.
			if (goHint) {
				Destroy(goHint);
				goHint = null;
			}
			
			if (gameManagerObj.goGalleryItem) {
				Destroy(gameManagerObj.goGalleryItem);
				gameManagerObj.goGalleryItem = null;
			}
			
			// 廃棄
			gameManagerObj.view5CommonObjDestroy();
			// Neighbours of view 6 are views 5 and 7.
			gameManagerObj.view7CommonObjDestroy();
			
			// Progress UI
			gameManagerObj.gbmBg.functionName		= "";
			
		} else if (paramViewNumber == 7) {
			
			// 表示
			if (PlayerPrefs.GetInt("iGalleryNo07") != 1 && !gameManagerObj.goGalleryItem) {
				// PlayerPrefs.GetInt returns 0 for a missing key, so the card appears until
				// "iGalleryNo07" is stored as 1. The goGalleryItem check stops a second copy.
				gameManagerObj.goLoadPrefab =  (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/GalleryCard", typeof(GameObject));
				gameManagerObj.goGalleryItem = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation );
				gameManagerObj.ajustInstantiateObj(gameManagerObj.goGalleryItem, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));
			}
			//-----------------------------------------------
			// 廃棄
			gameManagerObj.view1CommonObjDestroy();
			// Neighbours of view 7 are views 6 and 1, which closes the ring.
			gameManagerObj.view6CommonObjDestroy();
			
			// Progress UI
			gameManagerObj.gbmBg.functionName		= "";
		
			
		} 
		
	}
	
	
	// ドアクリック時
	private void doorClick() {
		
		// GO共通処理
		gameManagerObj.baseDoorClick();
	}
	
	//***************************************
	// アイテム取得処理
	//***************************************
	private void itemGet(string itemType) {
		
		// アイテムタイプ別に固有処理
		switch(itemType) {
		// Returning here skips the shared pickup, the close-up reopening and the sound. A repeated
		// pickup call therefore does nothing.
		case "Item1":
			// アイテムを取得済みならば処理をしない。
			if (gameManagerObj.item1GetFlg) { return; }
			
			// Icon name is stored on the manager and passed to baseItemGet below. Any itemType
			// matching no case leaves whatever name the manager already held.
			gameManagerObj.iconSpriteName = "Iconitem_stg7_Miller";
			break;
		case "Item2":
			// アイテムを取得済みならば処理をしない。
			if (gameManagerObj.item2GetFlg) { return; }
			
			// Picking up item 2 removes both the zoom-panel crystal and the manager's zoomed item
			// 2 object, so neither stays on screen.
			gameManagerObj.iconSpriteName = "Iconitem_stg7_SnowCrystalPurple";
			
			// SnowCrystal、ZmSnowCrystalを削除
			Destroy(goCrystal);
			goCrystal = null;
			// Nulled so that checks on goZmItem2 elsewhere see it gone in the same frame.
			Destroy(gameManagerObj.goZmItem2);
			gameManagerObj.goZmItem2 = null;
			
			// コメント送り途中に取ったら、コルーチン継続するので
			gameManagerObj.GCtalkingframemanager.EndTalking();
			
			// Only "Item1" and "Item2" get stage-specific work; every other type goes straight to
			// baseItemGet.
			break;
		}

		// GO共通処理 リュック一覧pライトして CameraZOOM
		gameManagerObj.baseItemGet(itemType, gameManagerObj.iconSpriteName);
		
		// After taking item 1, the throne close-up is rebuilt already open, without the Mirror,
		// and its collider argument is set to "Close" so the next tap shuts it.
		if (itemType == "Item1") {

			// ZoomOpen
			zoomArr = new string[]{"1", "Throne"};
			// zoomStartClick("Throne") creates gbmChairCollider, so it must run before strArgument
			// is set on it.
			zoomStartClick(zoomArr);
			gbmChairCollider.strArgument = "Close";

			// ZmChairOpen
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ZmChairOpen", typeof(GameObject));
			// ZmChairOpen goes on the zoom panel beside the fresh ChairCollider that
			// zoomStartClick("Throne") just created.
			goZmChairOpen = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
  			gameManagerObj.ajustInstantiateObj(goZmChairOpen, gameManagerObj.goPanelZoom, new Vector3(0, 0, 0));
		} else if (itemType == "Item2") {
			// ZoomOpen
			zoomArr = new string[]{"1", "Pole"};
			// zoomStartClick("Pole") runs callLockPanel, which creates the dial close-up. The
			// lines below then show the cover open and remove that dial again, leaving the opened
			// pole without a crystal.
			zoomStartClick(zoomArr);
			
			gameManagerObj.uisZmPoleCover.spriteName = "bg2_ZmPoleOpen";
			// "Close" makes the next tap on the cover go to poleClick's "Close" branch.
			gameManagerObj.gbmZmPoleCover.strArgument = "Close";
			
			// ZmView2Lock
			if (goZmView2Lock) {
				Destroy(goZmView2Lock);
				goZmView2Lock = null;
			}
			
		}
		// Reached by every itemType that passed the early returns above, including ones with no
		// case.
		AudioMng.instance.playSE("asItemGetSE");
	}
	
	
	//***************************************
	// リュックアイテムそれぞれのクリック時処理
	//***************************************
	private void itemChoiceOn(string[] argumentArr)
	{
		// argumentArr[0] must parse as an integer, or int.Parse throws before the shared handler
		// runs.
		int			iItemNum		= int.Parse(argumentArr[0]);
		string		strItemName		= argumentArr[1];
		
		// GO共通処理 リュック一覧 ON時の挙動
		gameManagerObj.baseItemChoiceOn(argumentArr);
		
	}
	
	
	//***************************************
	// ズーム拡大時 スタートクリック
	//***************************************
	private void zoomStartClick(string[] argumentArr) {	
		
		// 出力-------
		int			iItemNum		= int.Parse(argumentArr[0]);
		// Arguments arrive as {number, name}, for example {"1", "Throne"}. A non-numeric first
		// entry makes int.Parse throw a FormatException before anything is cleared.
		string		strItemName		= argumentArr[1];
		
		
		// All零か基礎コルーチンstop
		zmObjAllNoneActive();
		
		// GO共通処理
		gameManagerObj.baseZoomStartClick(strItemName, iItemNum);
		
		
		// アイテム別固有処理
		switch (strItemName) {
		// Tapping the dialogue footer then calls zoomEndClick with the same name and number. For
		// Item1 that can lead on into the throne close-up.
		case "Item1":
			// コメント欄 台詞
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(28,"Item");
			// ゥーム画像クリック時の処理
			gameManagerObj.gbmSerifFotter.functionName 	= "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument 	= strItemName;
			gameManagerObj.gbmSerifFotter.intArgument 	= iItemNum;
			
			// 画像取得
			gameManagerObj.uisZmItem1Img.spriteName = "item_stg7_Miller";
			break;
		// As with Item1, the footer is wired to zoomEndClick, which for an untaken item 2
		// continues into the pole close-up.
		case "Item2":
			// コメント欄 台詞
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(29,"Item");
			// ゥーム画像クリック時の処理
			gameManagerObj.gbmSerifFotter.functionName 	= "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument 	= strItemName;
			gameManagerObj.gbmSerifFotter.intArgument 	= iItemNum;
			
			// 画像取得
			gameManagerObj.uisZmItem2Img.spriteName = "item_stg7_SnowCrystalPurple";
			
			// ソート時にアイテム非活性化して見えなくなる
			if (!gameManagerObj.item2GetFlg && goCrystal) {
				Destroy(goCrystal);
				goCrystal = null;
			}

			break;
		// Dial lock close-up is built whether or not the lock is already open. itemGet and
		// poleClick remove it afterwards when the pole is opened.
		case "Pole":

			callLockPanel();
			break;
		// Only the collider is built here; callers that want the throne shown open add ZmChairOpen
		// themselves and set the collider argument.
		case "Throne":
			
			// ZMChaircollider
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ChairCollider", typeof(GameObject));
			goChairCollider = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
  			gameManagerObj.ajustInstantiateObj(goChairCollider, gameManagerObj.goPanelZoom, new Vector3(0, 0, 0));
			// gbmChairCollider is assigned only here. itemGet, zoomEndClick and chairClick use it
			// afterwards, so they rely on this case having run.
			gbmChairCollider = (GameButtonManager)goChairCollider.GetComponent("GameButtonManager");
			
			break;
		case "PoleRight":
			
			// ZmMemo
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ZmMemo", typeof(GameObject));
			goZmMemo = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
  			gameManagerObj.ajustInstantiateObj(goZmMemo, gameManagerObj.goPanelZoom, new Vector3(0, 0, 0));
			
			break;		
		// Solved state shows the ZmPuzzleComp prefab. The array reset below still runs then, but
		// puzzleTap ignores taps once the flag is set.
		case "PoleLeft":
			
			// ZmPuzzle パネル状態取得
			if (bPazzleCompFlg) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ZmPuzzleComp", typeof(GameObject));
			} else {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ZmPuzzle", typeof(GameObject));
			}
			goZmPuzzle = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
  			gameManagerObj.ajustInstantiateObj(goZmPuzzle, gameManagerObj.goPanelZoom, new Vector3(0, 0, 0));

			// 配置をクリック前に戻す
			for (int i = 0; i < puzzleNumArr.Length; i++) {
				// Whenever the unsolved puzzle close-up opens, the state resets to tiles 4, 6, 11
				// and 13 on and the rest off. This has to match the sprites in the ZmPuzzle
				// prefab, because puzzleTap reads only this array.
				if (i == 4 || i == 6 || i == 11 || i == 13) {
					puzzleNumArr[i] = 1;
				} else {
					puzzleNumArr[i] = 0;
				}
			}
			
			break;
		// Plain hint close-up, without the mirror overlay.
		case "Hint":
			
			// mHint表示
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ZmHint", typeof(GameObject));
			goZmHint = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
  			gameManagerObj.ajustInstantiateObj(goZmHint, gameManagerObj.goPanelZoom, new Vector3(0, 0, 0));
			
			break;
		// ZmHintMirror is created after ZmHint on the same zoom panel, then callZmBg is run for
		// this close-up.
		case "HintMirror":
			
			// ZmHint表示
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ZmHint", typeof(GameObject));
			goZmHint = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
  			gameManagerObj.ajustInstantiateObj(goZmHint, gameManagerObj.goPanelZoom, new Vector3(0, 0, 0));
			
			// ZmHintMirror表示
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ZmHintMirror", typeof(GameObject));
			goZmHintMirror = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
  			gameManagerObj.ajustInstantiateObj(goZmHintMirror, gameManagerObj.goPanelZoom, new Vector3(0, 0, 0));
			
			// ZmBg表示
			gameManagerObj.callZmBg();
			
			// This sound plays in addition to the one hintClick plays before calling here.
			AudioMng.instance.playSE("asItemGetSE");
			
			break;
		}
		
		// 残留Texture参照解消。
		Resources.UnloadUnusedAssets();
		
	}
	
	
	
	//***************************************
	// ズーム縮小時 エンドクリック
	//***************************************
	private void zoomEndClick(string[] argumentArr) {	
		
		// 出力-------
		int			iItemNum		= int.Parse(argumentArr[0]);
		// Same {number, name} layout as zoomStartClick.
		string		strItemName		= argumentArr[1];
		
		// GO共通処理
		gameManagerObj.baseZoomEndClick(strItemName, iItemNum);
		
		
		// アイテム別固有処理
		switch (strItemName) {
		// Closing item 1's close-up while item 1 is untaken and the throne is not shown open leads
		// into the open throne with the Mirror.
		case "Item1":
			
			// 玉座の隙間を見てない状態でOPENを押した場合、玉座の隙間を見て、OPEN！
			if (!gameManagerObj.item1GetFlg && !goZmChairOpen) {
				// ZoomOpen
				zoomArr = new string[]{"1", "Throne"};
				// This call runs zmObjAllNoneActive, which nulls goMirror, so the !goMirror check
				// below always creates a fresh Mirror on this path.
				zoomStartClick(zoomArr);
				gbmChairCollider.strArgument = "Close";

				// ZmChairOpen
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ZmChairOpen", typeof(GameObject));
				goZmChairOpen = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
	  			gameManagerObj.ajustInstantiateObj(goZmChairOpen, gameManagerObj.goPanelZoom, new Vector3(0, 0, 0));
				
				if (!goMirror) {
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/Mirror", typeof(GameObject));
					goMirror = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
		  			gameManagerObj.ajustInstantiateObj(goMirror, gameManagerObj.goPanelZoom, new Vector3(0, 0, 0));
				}

				
			}
			
			break;
		// Closing item 2's close-up while item 2 is untaken opens the pole with the cover drawn
		// open, places the crystal and removes the dial that zoomStartClick("Pole") created.
		case "Item2":
			
			// 何故か結晶を見たと思ったら玄関の隙間を見て、OPEN！
			if (!gameManagerObj.item2GetFlg) {
				// ZoomOpen
				zoomArr = new string[]{"1", "Pole"};
				zoomStartClick(zoomArr);
				gameManagerObj.uisZmPoleCover.spriteName = "bg2_ZmPoleOpen";
				gameManagerObj.gbmZmPoleCover.strArgument = "Close";
				
				// SnowCrystal
				// アイテム0にスノウングクリスタルを表示
				gameManagerObj.goLoadPrefab =  (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/SnowCrystal", typeof(GameObject));
				goCrystal = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation );
				gameManagerObj.ajustInstantiateObj(goCrystal, gameManagerObj.goPanelZoom, new Vector3(0, 0, 0));
				
				// ZmView2Lock
				if (goZmView2Lock) {
					Destroy(goZmView2Lock);
					goZmView2Lock = null;
				}
			}
			
			break;
		
		// Closing the pole close-up removes whatever crystal and dial are showing.
		case "Pole":
			// SnowCrystalを削除
			Destroy(goCrystal);
			goCrystal = null;
			// ZmView2Lockを閉じる
			Destroy(goZmView2Lock);
			goZmView2Lock = null;
			
			break;
		// Closing the throne close-up removes its collider, open-chair image and Mirror together.
		case "Throne":
			
			// ZMChaircolliderを削除
			Destroy(goChairCollider);
			goChairCollider = null;
			
			// ZmChairOpenを削除
			Destroy(goZmChairOpen);
			goZmChairOpen = null;
			
			// 鏡を削除
			Destroy(goMirror);
			goMirror = null;
			
			
			break;
		case "PoleRight":
			
			// ZmMemoを削除
			Destroy(goZmMemo);
			goZmMemo = null;
			
			break;
		// Closing the grid keeps bPazzleCompFlg and puzzleNumArr. The next "PoleLeft" open resets
		// the array anyway.
		case "PoleLeft":
			
			// ZmPuzzle 削除
			Destroy(goZmPuzzle);
			goZmPuzzle = null;
			
			break;
		// Both hint cases share one cleanup. After a plain "Hint" close-up goZmHintMirror is
		// already null.
		case "Hint":
		case "HintMirror":
			// ZmHint 削除
			Destroy(goZmHint);
			goZmHint = null;
			
			// ZmHintMirror 削除
			Destroy(goZmHintMirror);
			goZmHintMirror = null;
			
			break;
		}
		
		// 残留Texture参照解消。
		Resources.UnloadUnusedAssets();
		
	}
	
	//***************************************
	// ZoomParnel子要素を全てNoneActiveにする。
	//***************************************
	private void zmObjAllNoneActive() {
		
		// GO共通処理
		gameManagerObj.baseZmObjAllNoneActive();
		
		// ZmMemo
		if (goZmMemo) {
			// Each stage-owned close-up object is destroyed only if present and then nulled. The
			// same-frame null checks in zoomStartClick and chairClick rely on those nulls.
			Destroy(goZmMemo);
			goZmMemo = null;
		}
		// ZMChaircollider
		if (goChairCollider) {
			Destroy(goChairCollider);
			goChairCollider = null;
		}
		// ZmChairOpen
		if (goZmChairOpen) {
			Destroy(goZmChairOpen);
			goZmChairOpen = null;
		}
		// Mirror
		if (goMirror) {
			Destroy(goMirror);
			goMirror = null;
		}
		// ZmPuzzle
		if (goZmPuzzle) {
			Destroy(goZmPuzzle);
			goZmPuzzle = null;
		}
		
		// ZmHint
		if (goZmHint) {
			Destroy(goZmHint);
			goZmHint = null;
		}
		// ZmHintMirror
		if (goZmHintMirror) {
			Destroy(goZmHintMirror);
			goZmHintMirror = null;
		}

		// ZmView2Lock
		if (goZmView2Lock) {
			Destroy(goZmView2Lock);
			goZmView2Lock = null;
		}

		//SnowCrystal
		if (goCrystal) {
			// Crystal is cleared here as well, so opening any close-up hides it until a pole path
			// creates it again.
			Destroy(goCrystal);
			goCrystal = null;
		}
		
	}
	
	//***************************************
	// 廊下上アイテムの玉座クリック時
	//***************************************
	private void chairClick(string actType) {
		// The throne cannot be opened or closed until the tile puzzle is solved.
		if (!bPazzleCompFlg) {return;}
		// Sound plays on every tap once solved, even when "Open" is ignored because the throne is
		// already open.
		AudioMng.instance.playSE("asShelfOpenSE");
		
		// "Close" uses gbmChairCollider, which exists only while the throne close-up built by
		// zoomStartClick("Throne") is open.
		if (actType == "Close") {
			// ZmChairOpen
			Destroy(goZmChairOpen);
			goZmChairOpen = null;
			// 鏡を削除
			Destroy(goMirror);
			goMirror = null;
			// アイテム0用texture非表示、効果音
			Resources.UnloadUnusedAssets();
			
			// コライダー反転
			gbmChairCollider.strArgument = "Open";
		} else if (actType == "Open" && !goZmChairOpen) {
			// ZmChairOpen
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ZmChairOpen", typeof(GameObject));
			// "Open" is acted on only when no open-chair image exists, so repeated taps do not
			// stack copies.
			goZmChairOpen = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goZmChairOpen, gameManagerObj.goPanelZoom, new Vector3(0, 0, 0));
			
			// アイテム未取得なら鏡を表示
			if (!gameManagerObj.item1GetFlg && !goMirror) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/Mirror", typeof(GameObject));
				goMirror = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goMirror, gameManagerObj.goPanelZoom, new Vector3(0, 0, 0));
			}
			
			// コライダー反転
			gbmChairCollider.strArgument = "Close";
		}
	}
	
	//***************************************
	// 机上アイテムのメモクリック時
	//***************************************
	private void memoClick() {
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(0,"Stg07");
	}
	//***************************************
	// 机上アイテムの日誌クリック時
	//***************************************
	private void hintClick() {
		// With item 1 (the mirror) selected, the hint opens together with the mirror overlay;
		// otherwise only a line of dialogue plays.
		if (gameManagerObj.bItem1ChoiceFlg) {
			// bItem1ChoiceFlg is read from the manager; this method does not clear it.
			AudioMng.instance.playSE("asItemGetSE");
			
			// ZoomOpen
			zoomArr = new string[]{"1", "HintMirror"};
			zoomStartClick(zoomArr);
		} else {
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(1,"Stg07");
		}
	}
	
	//***************************************
	// リュッククリック時
	//***************************************
	private void bagClick(string actType) {
		// GO共通処理
		gameManagerObj.baseBagClick(actType);
	}

	//***************************************
	// 窓クリック時
	//***************************************
	private void windowClick() {
		
		// GO共通処理
		gameManagerObj.baseWindowClick();
	}
	
	//***************************************
	// ロックを呼ぶ
	//***************************************
	private void callLockPanel() {

		// ZmLock
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/ZmLock", typeof(GameObject));
		// ZmLock goes on the zoom panel and is kept in goZmView2Lock, which inputLockPanel,
		// poleClick and zoomEndClick later destroy.
		goZmView2Lock = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
		gameManagerObj.ajustInstantiateObj(goZmView2Lock, gameManagerObj.goPanelZoom, new Vector3(0, 0, 0));
		
		// 各値のセット
		gameManagerObj.goZmLockNumRight1	= goZmView2Lock.transform.FindChild("ImgNum1").gameObject;
		gameManagerObj.goZmLockNumRight2	= goZmView2Lock.transform.FindChild("ImgNum2").gameObject;
		gameManagerObj.goZmLockNumRight3	= goZmView2Lock.transform.FindChild("ImgNum3").gameObject;
		gameManagerObj.goZmLockNumRight4	= goZmView2Lock.transform.FindChild("ImgNum4").gameObject;
		
		gameManagerObj.uisZmLockNumRight1	= (UISprite)gameManagerObj.goZmLockNumRight1.GetComponent("UISprite");
		gameManagerObj.uisZmLockNumRight2	= (UISprite)gameManagerObj.goZmLockNumRight2.GetComponent("UISprite");
		gameManagerObj.uisZmLockNumRight3	= (UISprite)gameManagerObj.goZmLockNumRight3.GetComponent("UISprite");
		gameManagerObj.uisZmLockNumRight4	= (UISprite)gameManagerObj.goZmLockNumRight4.GetComponent("UISprite");
		
		// The sprite name is "Alphabet" plus one letter chosen by each stored dial index, so the
		// indices on gameManagerObj must stay within 0 to 25.
		gameManagerObj.uisZmLockNumRight1.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberRight1, 1);
		gameManagerObj.uisZmLockNumRight2.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberRight2, 1);
		gameManagerObj.uisZmLockNumRight3.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberRight3, 1);
		gameManagerObj.uisZmLockNumRight4.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberRight4, 1);
	}
	
	//***************************************
	// 結晶入れクリック時
	//***************************************
	private void poleClick(string actType) {
		
		// 開けるべきものがある時は廊下にいるセリフ。
		if (gameManagerObj.bView2PoleLockFlg) {
			// コメント欄 台詞
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14,"Common");
			AudioMng.instance.playSE("asDoorLockSE");
			return;
		}
		
		
		// GO共通処理
		gameManagerObj.basePoleClick(actType);
		
		// キャラ固有処理
		if (actType == "Close") {

			// SnowCrystalを削除
			Destroy(goCrystal);
			goCrystal = null;
			
			callLockPanel();
			
			
		} else if (actType == "Open") {
			
			// すでに取っていたらないが、取得前に一応あるかチェック
			if (!gameManagerObj.item2GetFlg) {
				// SnowCrystal
				gameManagerObj.goLoadPrefab =  (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/SnowCrystal", typeof(GameObject));
				goCrystal = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation );
				gameManagerObj.ajustInstantiateObj(goCrystal, gameManagerObj.goPanelZoom, new Vector3(0, 0, 0));
			}
			
			// ZmView2Lockを閉じる
			Destroy(goZmView2Lock);
			goZmView2Lock = null;
		}
	}
	//***************************************
	// 机下本棚クリック時
	//***************************************
	private void devilShelfClick(string actType) {
		
		// 開けるべきものがある時は廊下にいるセリフ。
		if (gameManagerObj.bLockOnDevilLockFlg) {
			// コメント欄 台詞
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14,"Common");
			AudioMng.instance.playSE("asDoorLockSE");
			return;
		}
		
		
		// GO共通処理
		gameManagerObj.baseDevilShelfClick(actType);
	}
	
	
	
	//***************************************
	// 女王本棚クリック時
	//***************************************
	private void queenShelfClick(string actType) {
		
		// 開けるべきものがある時は廊下にいるセリフ。
		if (gameManagerObj.bLockOnQueenLockFlg) {
			// コメント欄 台詞
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14,"Common");
			AudioMng.instance.playSE("asDoorLockSE");
			return;
		}
		
		
		// GO共通処理
		gameManagerObj.baseQueenShelfClick(actType);
	}
	
	
	//***************************************
	// 天使本棚クリック時
	//***************************************
	private void angelShelfClick(string actType) {
		
		// 開けるべきものがある時は廊下にいるセリフ。
		if (gameManagerObj.bLockOnAngelLockFlg) {
			// コメント欄 台詞
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14,"Common");
			AudioMng.instance.playSE("asDoorLockSE");
			return;
		}
		
		
		// GO共通処理
		gameManagerObj.baseAngelShelfClick(actType);
	}
	
	
	
	//***************************************
	// VIEW6 ドアクリック時
	//***************************************
	private IEnumerator view6DoorClick() {
		
		// 体系解除が分岐して早くなる
		if (gameManagerObj.bItem2ChoiceFlg) {
			
			// 結晶を使う！
			gameManagerObj.bItem2ChoiceFlg = false;
			// The choice flag is cleared first so that a second tap during the wait does not use
			// the crystal again.
			gameManagerObj.costItemIcon(gameManagerObj.item2IconObj, gameManagerObj.item2IconGbm);
			
			// The 4 second wait gives the useCrystal coroutine time to play before the icon and
			// zoom item are destroyed and the stage is marked clear.
			gameManagerObj.StartCoroutine("useCrystal", new Vector3(85.0f, -261.0f, 0));
			// useCrystal is started by name on the GameManager component, so it runs on that
			// object while this coroutine waits.
			yield return new WaitForSeconds(4.0f);
			
			// 消すべきImgを消す。
			Destroy(gameManagerObj.item2IconObj);
			// After the wait, the bag icon and the zoomed item 2 are destroyed and nulled on the
			// manager. The stage is then flagged clear and dialogue 6 plays.
			gameManagerObj.item2IconObj = null;
			// ZmItemを非表示にする
			Destroy(gameManagerObj.goZmItem2);
			gameManagerObj.goZmItem2 = null;
			
			// &texture残り非表示。
			Resources.UnloadUnusedAssets();
			
			// ドア開けるのでクリアしたことに
			gameManagerObj.bStageClearFlg = true;
			
			// コメント欄 台詞
			gameManagerObj.GCtalkingframemanager.StartTalking(6);
			
		} else {
			
			// GO共通処理
			gameManagerObj.baseView6DoorClick();
		}
	}
	
	
	//***************************************
	// VIEW1 kotatuクリック時
	//***************************************
	private void curtainClick() {
		
		// GO共通処理
		gameManagerObj.baseCurtainClick();
	}
	
	
	//***************************************
	// 右のパスボタンクリック時
	//***************************************
	private void rightPassClick() {
		
		// コメント欄 台詞
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(0,"Stg04");
	}
	
	//***************************************
	// 左のパスボタンクリック時
	//***************************************
	private void lockHintClick() {
		
		// コメント欄 台詞
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(1,"Stg04");
	}
	//***************************************
	// VIEW3 本棚クリック時
	//***************************************
	private void view7Click() {
		
		// GO共通処理
		gameManagerObj.baseView7Click();
	}
	
	//***************************************
	// 湖クリック時
	//***************************************
	private void lakeClick() {
		// GO共通処理
		gameManagerObj.baseLakeClick();
	}
	
	//***************************************
	// 結晶クリック時
	//***************************************
	private void crystalClick() {
		// GO共通処理
		gameManagerObj.baseCrystalClick();
	}
	
	
	//***************************************
	// 2Fダイアル操作
	//***************************************
	private void inputLockPanel(string[] argumentArr) {

		// ポールカバー開けるべき状態か調べる
		if (!gameManagerObj.bView2PoleLockFlg) {
			// Once the lock is open, any dial press opens the pole cover instead. It places the
			// crystal if item 2 is untaken and removes the dial, and the sound below is skipped.
			poleClick("Open");
			return;
		}

		
		// Sound plays for every press while locked, including presses that change no dial.
		AudioMng.instance.playSE("asSafeButtonSE");
		
		//本数
		int iAlphabetNum = 25;
		
		// Num,ボトムUPorDOWN
		int 	iNumber  = int.Parse(argumentArr[0]);
		// Only "down" is acted on, so any other value plays the sound and rechecks the combination
		// without changing a dial.
		string 	strTopBottom = argumentArr[1];
		
		
		// тブロックを作る
		if (strTopBottom == "down") {
			// Only "down" moves a dial. Each press advances the letter index by one and wraps from
			// 25 (Z) back to 0 (A), so the index is always a valid Substring position in
			// allAlphabet.
			switch (iNumber) {
			// Dial numbers 1 to 4 are handled; any other number changes nothing. For example,
			// index 25 pressed once becomes 26, which the check resets to 0, and the sprite
			// becomes "AlphabetA".
			case 1:
				gameManagerObj.iLockNumberRight1++;
				if (gameManagerObj.iLockNumberRight1 > iAlphabetNum) {
					gameManagerObj.iLockNumberRight1 = 0;
				}
				// Sprite is rebuilt from the new index right away, using the references
				// callLockPanel stored.
				gameManagerObj.uisZmLockNumRight1.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberRight1, 1);
				break;
			case 2:
				gameManagerObj.iLockNumberRight2++;
				if (gameManagerObj.iLockNumberRight2 > iAlphabetNum) {
					gameManagerObj.iLockNumberRight2 = 0;
				}
				gameManagerObj.uisZmLockNumRight2.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberRight2, 1);
				break;
			case 3:
				gameManagerObj.iLockNumberRight3++;
				if (gameManagerObj.iLockNumberRight3 > iAlphabetNum) {
					gameManagerObj.iLockNumberRight3 = 0;
				}
				gameManagerObj.uisZmLockNumRight3.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberRight3, 1);
				break;
			case 4:
				gameManagerObj.iLockNumberRight4++;
				if (gameManagerObj.iLockNumberRight4 > iAlphabetNum) {
					gameManagerObj.iLockNumberRight4 = 0;
				}
				gameManagerObj.uisZmLockNumRight4.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberRight4, 1);
				break;
			}
		}
		
		// じょいすと。
		gameManagerObj.strLockTextRight = gameManagerObj.iLockNumberRight1.ToString() + 
											gameManagerObj.iLockNumberRight2.ToString() + 
											gameManagerObj.iLockNumberRight3.ToString() + 
											gameManagerObj.iLockNumberRight4.ToString();
		
		

		// 鍵の文字列が合致したら。
		if (strLockWordRight == gameManagerObj.strLockTextRight && !gameManagerObj.item2GetFlg) {

			// コメント欄 台詞
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(15,"Common");
			// Reached when the indices, written in decimal and joined without separators, equal
			// strLockWordRight while item 2 is untaken. For example, indices 1, 12, 3, 4 join to
			// "11234". The check runs after every press.
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			
			// ポールカバー開けるフラグをオフにする。
			gameManagerObj.bView2PoleLockFlg = false;

			// SnowCrystal
			gameManagerObj.goLoadPrefab =  (GameObject)Resources.Load("Prefabs/GameSecne/Stage7/SnowCrystal", typeof(GameObject));
			// Crystal goes straight onto the zoom panel, so the player sees it as the dial closes.
			goCrystal = (GameObject) Instantiate( gameManagerObj.goLoadPrefab, transform.position, transform.rotation );
			gameManagerObj.ajustInstantiateObj(goCrystal, gameManagerObj.goPanelZoom, new Vector3(0, 0, 0));

			// ZmView2Lockを閉じる
			Destroy(goZmView2Lock);
			goZmView2Lock = null;
			
			// Cover is drawn open, and its button argument "Close" sends the next tap to
			// poleClick's "Close" branch.
			gameManagerObj.uisZmPoleCover.spriteName = "bg2_ZmPoleOpen";
			gameManagerObj.gbmZmPoleCover.strArgument = "Close";
			
			
		}
		
	}
	
	/// <summary>
	/// View 1 sets this as the Nics button's functionName. It plays the zoom sound, then dialogue
	/// 2.
	/// </summary>
	private void talkNics() {
		AudioMng.instance.playSE("asZoomSE");
		// コメント欄 台詞
		gameManagerObj.GCtalkingframemanager.StartTalking(2);
	}
	
	//***************************************
	// パズルをタップしちゃう。。
	//***************************************
	private void puzzleTap(int iPuzzleNum) {
		
		// Once solved the grid is frozen, so later taps cannot undo the solution that chairClick
		// depends on.
		if (bPazzleCompFlg) {return;}
		
		// Cleared on every tap so the string built below holds only the current grid.
		puzzleStr = string.Empty;
		
		// The tap is checked again with a raycast from the current pointer position, and only a
		// hit on an object tagged "Puzzle" within 10 units flips tiles; the tile index itself
		// comes from iPuzzleNum, not from the object that was hit.
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Check screen touch

		if (Physics.Raycast(ray, out hit, 10.0f)) {
			// The hit object must carry the "Puzzle" tag. Its UISprite is the one recoloured
			// below, while the tile number comes from iPuzzleNum, which is expected to be 1 to 16.
			if (hit.collider.gameObject.CompareTag("Puzzle")) {
				
				AudioMng.instance.playSE("asSafeButtonSE");
				
				// Tiles are numbered 1 to 16 in a 4x4 grid; index 0 of puzzleNumArr is never
				// flipped and stays 0, which is why correctWord begins with "0". Tapping a tile
				// toggles it and its up, down, left and right neighbours that exist.
				puzzleNumArr[iPuzzleNum]++;
				
				// Toggle between 0 and 1. For example 1 becomes 2, which is reset to 0 and shown
				// as "OFF".
				if (puzzleNumArr[iPuzzleNum] > 1) {
					puzzleNumArr[iPuzzleNum] = 0;
				}
				UISprite uisTapImg = (UISprite)hit.collider.gameObject.GetComponent("UISprite");

				if (puzzleNumArr[iPuzzleNum] == 0) { 
					uisTapImg.spriteName = "stg7_stg4ZmPoleLeft_OFF";
				} else {
					uisTapImg.spriteName = "stg7_stg4ZmPoleLeft_ON";
				}
				
				// 今の場所が5-16のパターンは上がある
				if (iPuzzleNum >= 5) {
					// Tiles above exist for 5 to 16. For example, tapping tile 6 toggles 2 above,
					// 10 below, 7 right and 5 left along with 6 itself.
					iUpperPos = iPuzzleNum - 4;
					// 上の箱の名前を取得
					changeObj 	= goZmPuzzle.transform.FindChild("Puzzle" + iUpperPos.ToString()).gameObject;
					uisChangeObj = (UISprite)changeObj.GetComponent("UISprite");
					
					if (puzzleNumArr[iUpperPos] == 0) { 
						puzzleNumArr[iUpperPos]	= 1;
						uisChangeObj.spriteName 	= "stg7_stg4ZmPoleLeft_ON";
					} else {
						puzzleNumArr[iUpperPos]	= 0;
						uisChangeObj.spriteName = "stg7_stg4ZmPoleLeft_OFF";
					}
					// Scratch references are dropped after each neighbour so the next branch
					// starts with fresh lookups.
					changeObj = null;
					uisChangeObj = null;
				}
				// 今の場所が1-12のパターンは下がある
				if (iPuzzleNum <= 12) {
					// Tiles below exist for 1 to 12; tile 13 to 16 has no row underneath.
					iUnderPos = iPuzzleNum + 4;
					// 下の箱の名前を取得
					changeObj 	= goZmPuzzle.transform.FindChild("Puzzle" + iUnderPos.ToString()).gameObject;
					uisChangeObj = (UISprite)changeObj.GetComponent("UISprite");
					
					if (puzzleNumArr[iUnderPos] == 0) { 
						puzzleNumArr[iUnderPos]	= 1;
						uisChangeObj.spriteName 	= "stg7_stg4ZmPoleLeft_ON";
					} else {
						puzzleNumArr[iUnderPos]	= 0;
						uisChangeObj.spriteName 	= "stg7_stg4ZmPoleLeft_OFF";
					}
					changeObj = null;
					uisChangeObj = null;
				}
				
				// 今の場所が 4,8,12,16 以外は右がある
				if (iPuzzleNum %4 > 0 ) {
					// n % 4 is 0 only for 4, 8, 12 and 16, the right-hand column, which has no
					// right neighbour.
					iRightPos = iPuzzleNum + 1;
					// 右の箱の名前を取得
					changeObj 	= goZmPuzzle.transform.FindChild("Puzzle" + iRightPos.ToString()).gameObject;
					uisChangeObj = (UISprite)changeObj.GetComponent("UISprite");
					
					if (puzzleNumArr[iRightPos] == 0) { 
						puzzleNumArr[iRightPos]	= 1;
						uisChangeObj.spriteName 	= "stg7_stg4ZmPoleLeft_ON";
					} else {
						puzzleNumArr[iRightPos]	= 0;
						uisChangeObj.spriteName 	= "stg7_stg4ZmPoleLeft_OFF";
					}
					changeObj = null;
					uisChangeObj = null;
				}
				
				// 今の場所が 1,5,9,13 以外は左がある
				if (iPuzzleNum %4 != 1 ) {
					// n % 4 is 1 only for 1, 5, 9 and 13, the left-hand column, which has no left
					// neighbour.
					iLeftPos = iPuzzleNum - 1;
					// 左の箱の名前を取得
					changeObj 	= goZmPuzzle.transform.FindChild("Puzzle" + iLeftPos.ToString()).gameObject;
					uisChangeObj = (UISprite)changeObj.GetComponent("UISprite");
					
					if (puzzleNumArr[iLeftPos] == 0) { 
						puzzleNumArr[iLeftPos]	= 1;
						uisChangeObj.spriteName 	= "stg7_stg4ZmPoleLeft_ON";
					} else {
						puzzleNumArr[iLeftPos]	= 0;
						uisChangeObj.spriteName 	= "stg7_stg4ZmPoleLeft_OFF";
					}
					changeObj = null;
					uisChangeObj = null;
				}

				
				// Builds a 17-character string from indices 0 to 16, for example "0" followed by
				// sixteen "1"s when every tile is on, and compares it with correctWord; the puzzle
				// is solved only when all sixteen tiles are on.
				for (int i = 0; i <= 16; i++) {
					// Each slot adds one digit, "0" or "1", so the result is always 17 characters
					// long.
					puzzleStr = puzzleStr + puzzleNumArr[i];
				}
				
				// Starting from the reset grid (4, 6, 11, 13 on), tapping tile 6 leaves 2, 4, 5,
				// 7, 10, 11 and 13 on. Only the all-on grid matches. Solving sets the flag but
				// keeps this close-up; ZmPuzzleComp appears the next time "PoleLeft" opens.
				if (correctWord == puzzleStr) {
					AudioMng.instance.playSE("asDoorKeyOpentSE");
					
					// フラグ
					bPazzleCompFlg = true;
					// コメント
					gameManagerObj.GCtalkingframemanager.StartTalkingSolo(16,"Common");
					
				}

			}
		}

	}

	
}
