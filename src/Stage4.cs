/*
 * Runs the fourth stage of a point-and-click puzzle scene on top of a GameManager component that
 * sits on the same GameObject. Awake and Start set up the shared manager state first, and every
 * handler below depends on that setup. After that, click handlers drive the stage. Footer
 * navigation builds and tears down objects for each view. Item pickups and zooms open and close
 * close-up panels. Two shelves are guarded by locks: one opens with a typed number code, the other
 * with three crystals placed into holes. Curtain taps drop a crystal and a gallery card, and a
 * door consumes the final item to end the stage. Per-object flags in this class and fields on the
 * manager carry progress between handlers, and the prefab instances they create are destroyed and
 * rebuilt as views and zooms change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Handler names such as talkNics, zoomEndClick, createLongBranch and rightCurtainClick are written
/// as strings into GameButtonManager.functionName, so renaming any of these methods also means
/// updating those strings.
/// </summary>
public class Stage4 : MonoBehaviour
{
	/// <summary>
	/// Inspector prefab for the ice pick. goIcePick holds the live instance in the bag zoom: it is
	/// created the first time it is needed, only deactivated when the bag closes, and destroyed
	/// when it is picked up or the bag zoom ends.
	/// </summary>
	public GameObject goIcePickPrefab;
	private GameObject goIcePick;
	/// <summary>
	/// Rope prefab and its bag-zoom instance, managed the same way as the ice pick so that each of
	/// the two bag items is shown until its own item flag is set.
	/// </summary>
	public GameObject goRopePrefab;
	private GameObject goRope;
	/// <summary>
	/// The queen-under panel and the three crystal markers on it exist only while view 3 is shown.
	/// footerViewChangeClick builds them when view 3 is entered and destroys them when moving to
	/// view 2 or 4.
	/// </summary>
	private GameObject goPanelOnQueenUnder;	
	private GameObject goYellowCrystalOnPanel;	
	private GameObject goBlueCrystalOnPanel;	
	private GameObject goRedCrystalOnPanel;	
	/// <summary>
	/// Relief object shown in view 4. It is created on entering view 4 and destroyed on entering
	/// view 3 or 5.
	/// </summary>
	private GameObject goReliefRightPassOnView;	
	/// <summary>
	/// Yellow crystal placed in view 5. It is recreated on each visit until item 2 is obtained.
	/// </summary>
	public GameObject goYellowCrystalPrefab;
	private GameObject goYellowCrystal;
	/// <summary>
	/// Blue crystal that appears in view 6 once enough curtain taps have dropped it. It is rebuilt
	/// on later visits until item 3 is obtained.
	/// </summary>
	public GameObject goBlueCrystalPrefab;
	private GameObject goBlueCrystal;
	/// <summary>
	/// Used only by inputLockRightPanel. The other red-crystal placements load ZmCrystalRed from
	/// Resources instead.
	/// </summary>
	public GameObject goZmCrystalRedPrefab;
	private GameObject goZmCrystalRed;
	/// <summary>
	/// Root of this object's hierarchy, assigned in Awake.
	/// </summary>
	protected GameObject masterObj; // マスターオブジェクト
	protected GameManager gameManagerObj; // ゲームマネージャーオブジェクト
	/// <summary>
	/// Crystal markers parented to the queen lock overlay. Each is created when its crystal is
	/// inserted or the queen zoom reopens, and destroyed when the lock opens or the zoom closes.
	/// </summary>
	private GameObject goCrystalYellowOnLock;	
	private GameObject goCrystalRedOnLock;
	private GameObject goCrystalBlueOnLock;
	/// <summary>
	/// Public, but assigned at runtime from the ZmCrystal resource whenever the queen shelf is open
	/// and item 7 is not yet owned. zmObjAllNoneActive and queenShelfClick("Close") destroy it.
	/// </summary>
	public GameObject goCrystal;
	/// <summary>
	/// Its UIAtlas replaces the item 6 zoom image atlas once the branch has become the long branch.
	/// </summary>
	public GameObject goItem6NewAtlasPrefab;
	private UIAtlas newItem6Atlas;
	public GameObject goReliefRightPassPrefab;
	private GameObject goReliefRightPass;
	private GameObject goZmLockOnDevil;
	/// <summary>
	/// Lock overlays are created the first time their zoom opens and merely hidden during other
	/// zoom changes. zoomEndClick destroys them when their own zoom closes, so they are rebuilt
	/// afterwards.
	/// </summary>
	private GameObject goZmLockOnAngel;
	private GameObject goZmLockOnQueen;
	/// <summary>
	/// Fetched again on every entry to view 6, and its functionName is pointed at
	/// rightCurtainClick.
	/// </summary>
	private GameButtonManager gbmCurtainRightCollider;
	//動作許可フラグ
	private bool bMoveOKFlg = true;
	// ボタンフラグ
	private bool bView6TalkFlg = false;
	/// <summary>
	/// True while the rope zoom (item 4) or branch zoom (item 6) is open. createLongBranch needs
	/// one of them. itemGet and zoomEndClick clear both flags.
	/// </summary>
	private bool bItem4ZoomFlg = false;
	private bool bItem6ZoomFlg = false;
	// カーテンタップ用フラグ
	private bool bCurtainTapFlg = false;
	// カーテンタップ数
	private int iCurtainTapNum = 0;
	// 青クリスタルドロップ用フラグ
	private bool bBuleCrystalDropFlg = false;
	/// <summary>
	/// Set once seven or more curtain taps drop the gallery card, so that re-entering view 6
	/// recreates the card.
	/// </summary>
	private bool bGalleryCardDropFlg = false;
	/// <summary>
	/// Set after the rope is combined with the branch. It switches the item 6 sprites and atlas and
	/// lets yellowCrystalClick reach the yellow crystal.
	/// </summary>
	private bool bLongBranchFlg = false;
	/// <summary>
	/// Set by every yellowCrystalClick attempt that fails to reach the crystal. talkNics reads it
	/// to choose its dialogue.
	/// </summary>
	private bool bUnReachFlg = false;
	/// <summary>
	/// Because of NonSerialized, Unity does not keep an inspector value for this public field, so
	/// it starts false on each load. It is set only when item 6 is picked up.
	/// </summary>
	[System.NonSerialized]
	public bool bBranchGetFlg = false;
	/// <summary>
	/// Set when the matching crystal is pushed into its hole. When all three are set,
	/// openLockOnQueen opens the shelf. The flags also drive rebuilding of the markers on the panel
	/// and on the lock.
	/// </summary>
	private bool bRedCrystalTakeFlg = false;
	private bool bYellowCrystalTakeFlg = false;
	private bool bBlueCrystalTakeFlg = false;
	
	// ズーム用配列
	private string[] zoomArr;
	// パズル用配列
	private int[] puzzleNumArr;
	// Lock文字列
	private string strLockWordLeft = "7549";
	/// <summary>
	/// Both codes are compared as strings against the four lock digits concatenated in order.
	/// </summary>
	private string strLockWordRight = "6596";
	// Use this for initialization
	void Awake(){
		//マスター配列にマスターオブジェクトをセット
		masterObj = this.gameObject.transform.root.gameObject;
		//変数gameManagerObj初期化
		gameManagerObj = this.gameObject.GetComponent<GameManager> ();
		//マネージャーの初期化メソッドを呼び出し
		gameManagerObj.baseAwake ();
		//現在のステージ番号をセット
		GameinfoScript.challengeStageNum = 4;
		// GetComponent returns null if no GameManager shares this GameObject, and baseAwake would
		// then throw. This is why the component must be attached alongside the manager, and why
		// gameManagerObj is assigned before any other use.
		gameManagerObj.iChalengeStage = 4;
	}
	/// <summary>
	/// Unity runs Start after every Awake in the scene, so gameManagerObj is already set here.
	/// baseStart runs before this stage overrides the hint settings and looks up View1.
	/// </summary>
	void Start () {
		//マネージャーの初期化メソッドを呼び出し
		gameManagerObj.baseStart ();
		// ヒントページ最大数セット
		gameManagerObj.iHintMaxPage = 4;
		//ヒントページを読み込む最初のヒント番号
		gameManagerObj.iHintStartIndex = 9;
		gameManagerObj.keyFlg = true;
		// FindChild returns null for a missing child, and .gameObject then throws. The panel names
		// "View1", "Bag" and "Door" must therefore exist in the scene.
		gameManagerObj.goPanelView1 = gameManagerObj.goUIPanel.transform.FindChild("View1").gameObject;
		gameManagerObj.gbmNics = (GameButtonManager)gameManagerObj.goNics.GetComponent ("GameButtonManager");

		// バッグオブジェクトセット
		gameManagerObj.goBag = gameManagerObj.goPanelView1.transform.FindChild("Bag").gameObject;
		//ドアーオブジェクトをセット
		gameManagerObj.goDoor = gameManagerObj.goPanelView1.transform.FindChild("Door").gameObject;
		
		// Initial lock state: the devil shelf starts open, the angel shelf is opened by the
		// right-hand code in inputLockRightPanel, and the queen shelf is opened by the three
		// crystals in openLockOnQueen.
		gameManagerObj.bLockOnDevilLockFlg = false;
		gameManagerObj.bLockOnAngelLockFlg = true;
		gameManagerObj.bLockOnQueenLockFlg = true;
		// All ending flags are cleared each time this stage starts, so a previous run's ending
		// does not carry over.
		GameinfoScript.bBadEndFlg = false;
		GameinfoScript.bNomalEnd1Flg = false;
		GameinfoScript.bNomalEnd2Flg = false;
		GameinfoScript.bTrueEndFlg = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	// フッターページ制御
	//=====================================================
	void footerViewChangeClick(int paramViewNumber){
		// While bMoveOKFlg is false, footer navigation is ignored entirely, including the base
		// handling.
		if(!bMoveOKFlg){
			return;
		}
		// The base method does the common view switch. Each branch below then rebuilds this
		// stage's objects for the new view and calls viewNCommonObjDestroy for both neighbours,
		// wrapping around 7 and 1. For example, view 1 clears views 2 and 7, and view 7 clears
		// views 1 and 6.
		gameManagerObj.baseFooterViewChangeClick(paramViewNumber);
		// The Nics button and hand references are looked up again on each visit, and the button is
		// pointed back at talkNics with argument 0.
		if(paramViewNumber == 1){
			gameManagerObj.goNicsHandRight = gameManagerObj.goNics.transform.FindChild("SnowManHandRight").gameObject;
			gameManagerObj.goNicsHandLeft = gameManagerObj.goNics.transform.FindChild("SnowManHandLeft").gameObject;
			gameManagerObj.gbmNics = (GameButtonManager)gameManagerObj.goNics.GetComponent ("GameButtonManager");
			gameManagerObj.gbmNics.functionName = "talkNics";
			gameManagerObj.gbmNics.intArgument = 0;
			// Once the branch (item 6) has been taken, the Nics hands are removed on every visit
			// to view 1.
			if(gameManagerObj.item6GetFlg){
				if(gameManagerObj.goNicsHandRight) {
					GameObject.Destroy(gameManagerObj.goNicsHandRight);
					gameManagerObj.goNicsHandRight = null;
				}
				if(gameManagerObj.goNicsHandLeft) {
					GameObject.Destroy(gameManagerObj.goNicsHandLeft);
					gameManagerObj.goNicsHandLeft = null;
				}
			}
			gameManagerObj.view2CommonObjDestroy();
			gameManagerObj.view7CommonObjDestroy();
			// Only view 1 gives the background button a handler ("zoomText"). Every other view
			// clears it with string.Empty.
			gameManagerObj.gbmBg.functionName = "zoomText";
		}else if(paramViewNumber == 2){
			// Leaving view 3 for view 2 removes the panel, its three markers and the shared right
			// lock. Entering view 4 repeats the same cleanup.
			if(goPanelOnQueenUnder) {
				GameObject.Destroy(goPanelOnQueenUnder);
				goPanelOnQueenUnder = null;
			}
			
			if(goRedCrystalOnPanel) {
				GameObject.Destroy(goRedCrystalOnPanel);
				goRedCrystalOnPanel = null;
			}
			
			if(goYellowCrystalOnPanel) {
				GameObject.Destroy(goYellowCrystalOnPanel);
				goYellowCrystalOnPanel = null;
			}
			
			if(goBlueCrystalOnPanel) {
				GameObject.Destroy(goBlueCrystalOnPanel);
				goBlueCrystalOnPanel = null;
			}
			
			if(gameManagerObj.goRightLock) {
				GameObject.Destroy(gameManagerObj.goRightLock);
				gameManagerObj.goRightLock = null;
			}
			
			gameManagerObj.view1CommonObjDestroy();
			gameManagerObj.view3CommonObjDestroy();
			gameManagerObj.gbmBg.functionName = string.Empty;
		}else if(paramViewNumber == 3){
			if(goReliefRightPassOnView) {
				GameObject.Destroy(goReliefRightPassOnView);
				goReliefRightPassOnView = null;
			}
			
			// ロックプレファブをロード
			//=====
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/PanelOnQueenUnder", typeof(GameObject));
			// The panel is rebuilt fresh on each entry to view 3. The markers below are added only
			// for crystals whose take flag is set, so inserted crystals stay visible across
			// visits.
			goPanelOnQueenUnder = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			//ローカル位置、座標、回転、スケールを調整
			//=====
			gameManagerObj.ajustInstantiateObj(goPanelOnQueenUnder, gameManagerObj.goPanelView1, new Vector3(0,0,0));

			if(bRedCrystalTakeFlg){
				// ロックプレファブをロード
				//=====
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/CrystalRedOnPanel", typeof(GameObject));
				goRedCrystalOnPanel = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				//ローカル位置、座標、回転、スケールを調整
				//=====
				gameManagerObj.ajustInstantiateObj(goRedCrystalOnPanel, gameManagerObj.goPanelView1, new Vector3(0,0,0));
			}
			
			if(bYellowCrystalTakeFlg){
				// ロックプレファブをロード
				//=====
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/CrystalYellowOnPanel", typeof(GameObject));
				goYellowCrystalOnPanel = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				//ローカル位置、座標、回転、スケールを調整
				//=====
				gameManagerObj.ajustInstantiateObj(goYellowCrystalOnPanel, gameManagerObj.goPanelView1, new Vector3(0,0,0));
			}
			
			if(bBlueCrystalTakeFlg){
				// ロックプレファブをロード
				//=====
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/CrystalBlueOnPanel", typeof(GameObject));
				goBlueCrystalOnPanel = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				//ローカル位置、座標、回転、スケールを調整
				//=====
				gameManagerObj.ajustInstantiateObj(goBlueCrystalOnPanel, gameManagerObj.goPanelView1, new Vector3(0,0,0));
			}
			
			// The angel lock prefab comes from the View3 folder and is stored in the manager's
			// shared goRightLock, which views 2 and 4 destroy.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View3/AngelLock", typeof(GameObject));
			gameManagerObj.goRightLock = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			//ローカル位置、座標、回転、スケールを調整
			//=====
			gameManagerObj.ajustInstantiateObj(gameManagerObj.goRightLock, gameManagerObj.goPanelView1, new Vector3(0,0,0));
			
			gameManagerObj.view2CommonObjDestroy();
			gameManagerObj.view4CommonObjDestroy();
			gameManagerObj.gbmBg.functionName = string.Empty;
		}else if(paramViewNumber == 4){
			if(goPanelOnQueenUnder) {
				GameObject.Destroy(goPanelOnQueenUnder);
				goPanelOnQueenUnder = null;
			}
			
			if(goRedCrystalOnPanel) {
				GameObject.Destroy(goRedCrystalOnPanel);
				goRedCrystalOnPanel = null;
			}
			
			if(goYellowCrystalOnPanel) {
				GameObject.Destroy(goYellowCrystalOnPanel);
				goYellowCrystalOnPanel = null;
			}
			
			if(goBlueCrystalOnPanel) {
				GameObject.Destroy(goBlueCrystalOnPanel);
				goBlueCrystalOnPanel = null;
			}
			
			if(gameManagerObj.goRightLock) {
				GameObject.Destroy(gameManagerObj.goRightLock);
				gameManagerObj.goRightLock = null;
			}
			// View 4 also removes goYellowCrystal, which belongs to neighbouring view 5.
			if(goYellowCrystal) {
				GameObject.Destroy(goYellowCrystal);
				goYellowCrystal = null;
			}
			
			gameManagerObj.view3CommonObjDestroy();
			gameManagerObj.view5CommonObjDestroy();
			gameManagerObj.gbmBg.functionName = string.Empty;

		
			// ロックプレファブをロード
	        //=====
	        gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/ReliefRightPassStg4", typeof(GameObject));
		    goReliefRightPassOnView = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
	        //ローカル位置、座標、回転、スケールを調整
	       //=====
	       gameManagerObj.ajustInstantiateObj(goReliefRightPassOnView, gameManagerObj.goPanelView1, new Vector3(0,0,0));
		}else if(paramViewNumber == 5){
			// The yellow crystal is recreated on every entry to view 5 until item 2 is owned.
			// Leaving for view 4 or 6 destroys it.
			if(!gameManagerObj.item2GetFlg){
				// 黄色クリスタルプレファブを配置
	   			//=====
	   			goYellowCrystal = (GameObject)Instantiate (goYellowCrystalPrefab, transform.position, transform.rotation);
	   			//ローカル位置、座標、回転、スケールを調整
	   			//=====
	   			gameManagerObj.ajustInstantiateObj(goYellowCrystal, gameManagerObj.goPanelView1, new Vector3(0,0,0));
			}
			
			if(goBlueCrystal) {
				GameObject.Destroy(goBlueCrystal);
				goBlueCrystal = null;
			}
			
			if(gameManagerObj.goGalleryItem) {
				GameObject.Destroy(gameManagerObj.goGalleryItem);
				gameManagerObj.goGalleryItem = null;
			}
			if(goReliefRightPassOnView) {
				GameObject.Destroy(goReliefRightPassOnView);
				goReliefRightPassOnView = null;
			}
			gameManagerObj.view4CommonObjDestroy();
			gameManagerObj.view6CommonObjDestroy();
			gameManagerObj.gbmBg.functionName = string.Empty;
		}else if(paramViewNumber == 6){
			if(goYellowCrystal) {
				GameObject.Destroy(goYellowCrystal);
				goYellowCrystal = null;
			}
			
			// 青クリスタル配置用フラグ
			if(bBuleCrystalDropFlg && !gameManagerObj.item3GetFlg){
				// 青クリスタルプレファブを配置
	   			//=====
				goBlueCrystal = (GameObject)Instantiate (goBlueCrystalPrefab, transform.position, transform.rotation);
	   			//ローカル位置、座標、回転、スケールを調整
	   			//=====
				gameManagerObj.ajustInstantiateObj(goBlueCrystal, gameManagerObj.goPanelView1, new Vector3(0,0,0));
				// Disabling the TweenPosition stops the tween from running when the crystal is
				// recreated here. curtainClick leaves the tween enabled when the crystal first
				// drops.
				TweenPosition tpBlueCrystal = (TweenPosition)goBlueCrystal.GetComponent("TweenPosition");
				tpBlueCrystal.enabled = false;
			}

			// ギャラリーカード落下用フラグ
			if(UnityEngine.PlayerPrefs.GetInt("iGalleryNo04") != 1 && bGalleryCardDropFlg){
				// ロックプレファブをロード
				//=====
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/GalleryCard", typeof(GameObject));
				// The card needs both the drop flag and a stored iGalleryNo04 value other than 1.
				// GetInt returns 0 for a missing key, so a fresh save still shows the card.
				gameManagerObj.goGalleryItem = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				//ローカル位置、座標、回転、スケールを調整
				//=====
	  		   	gameManagerObj.ajustInstantiateObj(gameManagerObj.goGalleryItem, gameManagerObj.goPanelView1, new Vector3(0,0,0));
				// カードの位置調整
				TweenPosition tpGalleryItem = (TweenPosition)gameManagerObj.goGalleryItem.GetComponent("TweenPosition");
				tpGalleryItem.enabled = false;
			}

			gameManagerObj.view5CommonObjDestroy();
			gameManagerObj.view7CommonObjDestroy();
			gameManagerObj.gbmBg.functionName = string.Empty;

			//右カーテンオブジェクトボタンソース設定
			gbmCurtainRightCollider = (GameButtonManager)gameManagerObj.goCurtainRightCollider.GetComponent("GameButtonManager");
			// Tapping the right curtain collider in view 6 now goes to rightCurtainClick.
			gbmCurtainRightCollider.functionName = "rightCurtainClick";
		}else if(paramViewNumber == 7){
			if(goBlueCrystal) {
				GameObject.Destroy(goBlueCrystal);
				goBlueCrystal = null;
			}
			
			if(gameManagerObj.goGalleryItem) {
				GameObject.Destroy(gameManagerObj.goGalleryItem);
				gameManagerObj.goGalleryItem = null;
			}
			
			gameManagerObj.view1CommonObjDestroy();
			gameManagerObj.view6CommonObjDestroy();
			gameManagerObj.gbmBg.functionName = string.Empty;
		}
	}
	
	// ドアクリック処理
	//============================
	void doorClick(){
		gameManagerObj.baseDoorClick();
	}

	/// <summary>
	/// Each item type returns early if already owned, so a repeated pickup does nothing and plays
	/// no sound. Otherwise the method sets the icon sprite name, destroys the scene object, and
	/// passes the type and sprite name to baseItemGet. For types with no branch above, the previous
	/// iconSpriteName is passed unchanged. Items 1, 4, 5 and 7 then reopen the zoom they were taken
	/// from.
	/// </summary>
	public void itemGet(string itemType){
		// ズーム用フラグを切る
		bItem4ZoomFlg = false;
		// Both zoom flags are cleared first so that a pickup cannot leave createLongBranch armed.
		bItem6ZoomFlg = false;
			
		//未取得なら、シーンiconSpriteNameセット
		//=====
		if(itemType == "Item1"){
			// For Item1 through Item7 the matching itemNGetFlg is the duplicate guard. It is read
			// here, before baseItemGet runs.
			if(gameManagerObj.item1GetFlg){return;}
			gameManagerObj.iconSpriteName = "Iconitem_stg4_CrystalRed";
			GameObject.Destroy(goZmCrystalRed);
			goZmCrystalRed = null;
	   	    Resources.UnloadUnusedAssets();
		}else if(itemType == "Item2"){
			if(gameManagerObj.item2GetFlg){return;}
			gameManagerObj.iconSpriteName = "Iconitem_stg4_CrystalYellow";
			GameObject.Destroy(goYellowCrystal);
			goYellowCrystal = null;
	   	    Resources.UnloadUnusedAssets();
		}else if(itemType == "Item3"){
			if(gameManagerObj.item3GetFlg){return;}
			gameManagerObj.iconSpriteName = "Iconitem_stg4_CrystalBlue";
			GameObject.Destroy(goBlueCrystal);
			goBlueCrystal = null;
	   	    Resources.UnloadUnusedAssets();
		}else if(itemType == "Item4"){
			if(gameManagerObj.item4GetFlg){return;}
			gameManagerObj.iconSpriteName = "Iconitem_stg4_rope";
			//アイテムクリック時に、ロングブランチ作成メソッドをセット
			gameManagerObj.gbmZmItem4.functionName = "createLongBranch";
			gameManagerObj.gbmZmItem4.intArgument = 0;
			gameManagerObj.gbmZmItem4.strArgument = string.Empty;
			GameObject.Destroy(goRope);
			goRope = null;
	   	    Resources.UnloadUnusedAssets();
		}else if(itemType == "Item5"){
			if(gameManagerObj.item5GetFlg){return;}
			gameManagerObj.iconSpriteName = "Iconitem_IcePic";
			GameObject.Destroy(goIcePick);
			goIcePick = null;
	   	    Resources.UnloadUnusedAssets();
		}else if(itemType == "Item6"){
			if(gameManagerObj.item6GetFlg){return;}
			// If the branch was already lengthened, the pickup uses the long-branch atlas and
			// icon. Otherwise it uses the short branch icon.
			if(bLongBranchFlg){
				//新しいアトラスをセット
				//=====
				newItem6Atlas = (UIAtlas)goItem6NewAtlasPrefab.GetComponent ("UIAtlas");
				gameManagerObj.uisZmItem6Img.atlas = newItem6Atlas;
				gameManagerObj.iconSpriteName = "Iconitem_stg1_branchLong";
			}else{
				gameManagerObj.iconSpriteName = "Iconitem_stg1_branch";
			}
			// The only place in this class that sets bBranchGetFlg.
			bBranchGetFlg = true;
		}else if(itemType == "Item7"){
			if(gameManagerObj.item7GetFlg){return;}
			gameManagerObj.iconSpriteName = "Iconitem_stg4_SnowCrystalPink";
		}
		//ゲームマネージャで、渡されているアイテムタイプのアイテムを取得する
		gameManagerObj.baseItemGet(itemType, gameManagerObj.iconSpriteName);
		//ズームOPENメソッドを呼び出す。渡す引数をズームフラグ、ズームオブジェクト名の配列化
		//=====
		if(itemType == "Item1"){
			//配列分だけ配列用意
			zoomArr = new string[2]{"1", "AngelUnder"};
			//指定したズームオブジェクトのみアクティブにする
			zoomStartClick(zoomArr);
			//開閉オブジェクトをfalseにする
			goZmLockOnAngel.SetActive(false);
			//背景画像を変更
			gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen";
			// Picking up the red crystal reopens the angel-under zoom with its lock hidden and the
			// open-shelf art, and sets the zoom button to act as "Close".
			gameManagerObj.gbmZmAngelUnder.strArgument = "Close";
		}else if(itemType == "Item4"){
			//配列分だけ配列用意
			zoomArr = new string[2]{"1", "Bag"};
			//指定したズームオブジェクトのみアクティブにする
			zoomStartClick(zoomArr);
			//背景画像を変更
			gameManagerObj.uisZmBag.spriteName = "bg1_ZmBagOpen";
			gameManagerObj.gbmZmBag.strArgument = "Close";
			
			// After the rope is taken, the bag zoom reopens with the ice pick still in it, unless
			// item 5 is already owned. The Item5 branch below does the same for the rope.
			if(!gameManagerObj.item5GetFlg){
				if (!goIcePick) {
	   				goIcePick = (GameObject)Instantiate (goIcePickPrefab, transform.position, transform.rotation);
	   				//ローカル位置、座標、回転、スケールを調整
	   				//=====
		   			gameManagerObj.ajustInstantiateObj(goIcePick, gameManagerObj.goZmBag, new Vector3(0,0,0));
				}else{
					goIcePick.SetActive(true);
				}
			}
		}else if(itemType == "Item5"){
			zoomArr = new string[2]{"1", "Bag"};
			//指定したズームオブジェクトのみアクティブにする
			zoomStartClick(zoomArr);
			//背景画像を変更
			gameManagerObj.uisZmBag.spriteName = "bg1_ZmBagOpen";
			gameManagerObj.gbmZmBag.strArgument = "Close";
			
			if(!gameManagerObj.item4GetFlg){
				if (!goRope) {
	   				goRope = (GameObject)Instantiate (goRopePrefab, transform.position, transform.rotation);
	   				//ローカル位置、座標、回転、スケールを調整
	   				//=====
		   			gameManagerObj.ajustInstantiateObj(goRope, gameManagerObj.goZmBag, new Vector3(0,0,0));
				}else{
					goRope.SetActive(true);
				}
			}
		}else if(itemType == "Item7"){
			//配列分だけ配列用意
			zoomArr = new string[2]{"1", "QueenUnder"};
			//指定したズームオブジェクトのみアクティブにする
			zoomStartClick(zoomArr);
			//開閉オブジェクトをfalseにする
			goZmLockOnQueen.SetActive(false);
			//背景画像を変更
			gameManagerObj.uisZmQueenUnderCover.spriteName = "bg3_ZmShelfOpen";
			// The queen-under zoom is shown open, with the lock overlay hidden, after the pink
			// crystal is taken.
			gameManagerObj.gbmZmQueenUnder.strArgument = "Close";
		}
		// Reached only when the early-return guard did not fire.
		AudioMng.instance.playSE("asItemGetSE");
	}
	
	//======================================================
	//アイテムページからの移動用メソッド
	//アイテムボタンに次移動のメソッドを渡すが、一旦ここをクリックする
	//このメソッドが直接呼び出せないので注意
	//引数 flg,移動先ビュー番号
	//=====
	private void itemChoiceOn(string[] argumentArr){
		// int.Parse throws FormatException on a non-numeric first element, before the base call
		// runs. The array must hold at least two elements.
		int iZoomNumber = int.Parse (argumentArr [0]);
		string strZoomType = argumentArr [1];
		gameManagerObj.baseItemChoiceOn(argumentArr);
	}
	
	// ロングブランチ作成
	//=====	
	private void createLongBranch(){
		// Fires when one of the two combinable items is zoomed while the other is chosen from the
		// item bar. The zoom flags are set in zoomStartClick, and the choice flags are set on the
		// manager.
		if((bItem4ZoomFlg && gameManagerObj.bItem6ChoiceFlg)||(bItem6ZoomFlg && gameManagerObj.bItem4ChoiceFlg)
						    &&  !bLongBranchFlg){
			// This first zoom runs while bLongBranchFlg is still false, so it shows the short
			// branch with dialogue 4.
			string[] strArr = new string[2]{"1", "Item6"};
			zoomStartClick(strArr);
			// zoomStartClick("Item6") has just set bItem6ZoomFlg, so both flags are cleared here.
			bItem4ZoomFlg = false;
			bItem6ZoomFlg = false;
			
			// アイコンアニメション
			gameManagerObj.costItemIcon(gameManagerObj.item4IconObj, gameManagerObj.item4IconGbm);
			//アイコンオブジェクト削除
			GameObject.Destroy(gameManagerObj.item4IconObj);
			// The rope is consumed: its icon is animated, then the icon and its zoom object are
			// destroyed.
			gameManagerObj.item4IconObj = null;
			//ズームオブジェクト削除
			GameObject.Destroy(gameManagerObj.goZmItem4);
			gameManagerObj.goZmItem4 = null;
			//新しいアトラスをセット
			//=====
			newItem6Atlas = (UIAtlas)goItem6NewAtlasPrefab.GetComponent ("UIAtlas");
			// The long-branch atlas must be in place before any long-branch sprite name is
			// assigned, because the sprite is looked up in that atlas.
			gameManagerObj.uisZmItem6Img.atlas = newItem6Atlas;
			// Item6アイコン画像を切り替える
			gameManagerObj.uisItem6Icon.spriteName="Iconitem_stg1_branchLong";
			
			//ロングブランチフラグを立てる
			bLongBranchFlg = true;
			
			if(bItem4ZoomFlg){
				strArr = new string[2]{"1", "Item4"};
				zoomEndClick(strArr);
			}else if(bItem6ZoomFlg){
				strArr = new string[2]{"1", "Item6"};
			}
			
			//6の方のテクスチャを差し替える
			strArr = new string[2]{"1", "Item6"};
			//アイコン画像を切り替える
			gameManagerObj.uisZmItem6Img.spriteName="item_stg1_branchLong";
	
			//指定したズームオブジェクトのみアクティブにする
			zoomStartClick(strArr);

			// Because the flag is now set, the second zoomStartClick on Item6 takes the
			// long-branch path, with its atlas, sprite and dialogue 19.
			AudioMng.instance.playSE("asItemGetSE");
		}
	}
	
	//======================================================
	//ズームイージング開始用メソッド
	//====
	private void zoomStartClick(string[] argumentArr){
		// 引数を分解
		int iZoomNumber = int.Parse (argumentArr [0]);
		// argumentArr[0] is the zoom number and [1] is the zoom type. Every zoom first hides all
		// the others, then lets the base activate the requested one, then applies stage-specific
		// setup. The method ends with Resources.UnloadUnusedAssets to release assets of destroyed
		// instances.
		string strZoomType = argumentArr [1];
		//全てのズームオブジェクトを一旦非アクティブ
		//=====
		zmObjAllNoneActive();
		//指定したズームオブジェクトのみアクティブにする
		//=====
		gameManagerObj.baseZoomStartClick(argumentArr[1], int.Parse(argumentArr[0]));
    	//各アイテムでセット
    	//=====
		if(strZoomType == "Item1"){
			// Itemズームセリフ14を開始-トーク開始
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14, "Item");
			// セリフフォーター.ファンクションネームにアイテム名セット
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			// Each item zoom starts its own solo dialogue and points the dialogue footer at
			// zoomEndClick with the same arguments, so dismissing the dialogue closes that zoom.
			gameManagerObj.gbmSerifFotter.strArgument = strZoomType;
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
			// Once the red crystal is owned, tapping its zoom image calls coalescenceCrystal. The
			// yellow crystal zoom (Item2) does the same.
			if(gameManagerObj.item1GetFlg){
				//アイテムクリック時に、二つを合成を問うメソッドをセット
				gameManagerObj.gbmZmItem1.functionName = "coalescenceCrystal";	
				gameManagerObj.gbmZmItem1.intArgument = 0;
				gameManagerObj.gbmZmItem1.strArgument = string.Empty;
			}
			gameManagerObj.uisZmItem1Img.spriteName = "item_stg4_CrystalRed";
		}else if(strZoomType == "Item2"){
			// Itemズームセリフ15を開始-トーク開始
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(15, "Item");
			// セリフフォーター.ファンクションネームにアイテム名セット
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = strZoomType;
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
			if(gameManagerObj.item2GetFlg){
				//アイテムクリック時に、二つを合成を問うメソッドをセット
				gameManagerObj.gbmZmItem2.functionName = "coalescenceCrystal";	
				gameManagerObj.gbmZmItem2.intArgument = 0;
				gameManagerObj.gbmZmItem2.strArgument = string.Empty;
			}
			gameManagerObj.uisZmItem2Img.spriteName = "item_stg4_CrystalYellow";
		}else if(strZoomType == "Item3"){
			// Itemズームセリフ16を開始-トーク開始
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(16, "Item");
			// セリフフォーター.ファンクションネームにアイテム名セット
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = strZoomType;
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
			gameManagerObj.uisZmItem3Img.spriteName = "item_stg4_CrystalBlue";
		}else if(strZoomType == "Item4"){
			// Itemズームセリフ18を開始-トーク開始
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(18, "Item");
			// セリフフォーター.ファンクションネームにアイテム名セット
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = strZoomType;
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
			// Marks the rope zoom as open, so createLongBranch can run while item 6 is chosen.
			bItem4ZoomFlg = true;
			if(gameManagerObj.item4GetFlg){
				//アイテムクリック時に、二つを合成を問うメソッドをセット
				gameManagerObj.gbmZmItem4.functionName = "createLongBranch";	// ロングブランチ作成フラグを立て、ロングブランチ作成を開始
				gameManagerObj.gbmZmItem4.intArgument = 0;
				gameManagerObj.gbmZmItem4.strArgument = string.Empty;
			}
			gameManagerObj.uisZmItem4Img.spriteName = "item_stg4_rope";
		}else if(strZoomType == "Item5"){
			// Itemズームセリフ17を開始-トーク開始
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(17, "Item");
			// セリフフォーター.ファンクションネームにアイテム名セット
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = strZoomType;
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
			gameManagerObj.uisZmItem5Img.spriteName = "item_IcePic";
		}else if(strZoomType == "Item6"){
			bItem6ZoomFlg = true;
			// The atlas is swapped before the sprite name is set, so "item_stg1_branchLong" is
			// looked up in the new atlas.
			if(bLongBranchFlg){
				//新しいアトラスをセット
				//=====
				newItem6Atlas = (UIAtlas)goItem6NewAtlasPrefab.GetComponent ("UIAtlas");
				gameManagerObj.uisZmItem6Img.atlas = newItem6Atlas;
				gameManagerObj.uisZmItem6Img.spriteName = "item_stg1_branchLong";
				// Itemズームセリフ19を開始-トーク開始
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo(19, "Item");
			}else{
				// Itemズームセリフ4を開始-トーク開始
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo(4, "Item");
				gameManagerObj.uisZmItem6Img.spriteName = "item_stg1_branch";
			}
			// セリフフォーター.ファンクションネームにアイテム名セット
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = strZoomType;
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
			if(gameManagerObj.item6GetFlg){
				//アイテムクリック時に、二つを合成を問うメソッドをセット
				gameManagerObj.gbmZmItem6.functionName = "createLongBranch";	// ロングブランチ作成フラグを立て、ロングブランチ作成を開始
				gameManagerObj.gbmZmItem6.intArgument = 0;
				gameManagerObj.gbmZmItem6.strArgument = string.Empty;
			}
		}else if(strZoomType == "Item7"){
			// Itemズームセリフ20を開始-トーク開始
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(20, "Item");
			// セリフフォーター.ファンクションネームにアイテム名セット
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument = strZoomType;
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
			gameManagerObj.uisZmItem7Img.spriteName = "item_stg4_SnowCrystalPink";
		}else if(argumentArr[1] == "AngelUnder"){
			// The overlay is built once and reused. Its four digit sprites are named "Number" plus
			// the stored digit; for example, iLockNumberRight1 = 3 gives "Number3". The sprite
			// references are saved into the manager's right-lock fields.
			if(!goZmLockOnAngel){
				// ロック開閉プレファブをロード
				//=====
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/ZmLockOnAngel", typeof(GameObject));
				goZmLockOnAngel = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				//ローカル位置、座標、回転、スケールを調整
				//=====
				gameManagerObj.ajustInstantiateObj(goZmLockOnAngel, gameManagerObj.goPanelZoom, new Vector3(0,0,0));
		    	//ロック数字表示オブジェクトをセット
				gameManagerObj.goZmLockNumRight1 = goZmLockOnAngel.transform.FindChild("ImgNum1").gameObject;
				gameManagerObj.goZmLockNumRight2 = goZmLockOnAngel.transform.FindChild("ImgNum2").gameObject;
				gameManagerObj.goZmLockNumRight3 = goZmLockOnAngel.transform.FindChild("ImgNum3").gameObject;
				gameManagerObj.goZmLockNumRight4 = goZmLockOnAngel.transform.FindChild("ImgNum4").gameObject;
				gameManagerObj.uisZmLockNumRight1 = (UISprite)gameManagerObj.goZmLockNumRight1.GetComponent("UISprite");
				gameManagerObj.uisZmLockNumRight2 = (UISprite)gameManagerObj.goZmLockNumRight2.GetComponent("UISprite");
				gameManagerObj.uisZmLockNumRight3 = (UISprite)gameManagerObj.goZmLockNumRight3.GetComponent("UISprite");
				gameManagerObj.uisZmLockNumRight4 = (UISprite)gameManagerObj.goZmLockNumRight4.GetComponent("UISprite");
    			//ロック用画像に現在の数字番号を表示
		    	//=====
		    	gameManagerObj.uisZmLockNumRight1.spriteName = "Number" + gameManagerObj.iLockNumberRight1.ToString();
		    	gameManagerObj.uisZmLockNumRight2.spriteName = "Number" + gameManagerObj.iLockNumberRight2.ToString();
		    	gameManagerObj.uisZmLockNumRight3.spriteName = "Number" + gameManagerObj.iLockNumberRight3.ToString();
		    	gameManagerObj.uisZmLockNumRight4.spriteName = "Number" + gameManagerObj.iLockNumberRight4.ToString();
			}else{
				goZmLockOnAngel.gameObject.SetActive(true);
			}
		}else if(argumentArr[1] == "QueenUnder"){
			// The queen overlay is parented to goZmQueenUnder. The markers below are recreated
			// from the take flags each time this zoom opens, and closing the zoom destroys them
			// again.
			if(!goZmLockOnQueen){
				// ロック開閉プレファブをロード
				//=====
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/ZmLockOnQueen", typeof(GameObject));
				goZmLockOnQueen = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				//ローカル位置、座標、回転、スケールを調整
				//=====
				gameManagerObj.ajustInstantiateObj(goZmLockOnQueen, gameManagerObj.goZmQueenUnder, new Vector3(0,0,0));
			}else{
				goZmLockOnQueen.gameObject.SetActive(true);
			}
			
			if(bRedCrystalTakeFlg){
				// ロックプレファブをロード
				//=====
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/CrystalRedOnLock", typeof(GameObject));
				goCrystalRedOnLock = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				//ローカル位置、座標、回転、スケールを調整
				//=====
				gameManagerObj.ajustInstantiateObj(goCrystalRedOnLock, goZmLockOnQueen, new Vector3(0,0,0));
			}
			
			if(bYellowCrystalTakeFlg){
				// ロックプレファブをロード
				//=====
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/CrystalYellowOnLock", typeof(GameObject));
				goCrystalYellowOnLock = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				//ローカル位置、座標、回転、スケールを調整
				//=====
				gameManagerObj.ajustInstantiateObj(goCrystalYellowOnLock, goZmLockOnQueen, new Vector3(0,0,0));
			}
			
			if(bBlueCrystalTakeFlg){
				// ロックプレファブをロード
				//=====
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/CrystalBlueOnLock", typeof(GameObject));
				goCrystalBlueOnLock = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				//ローカル位置、座標、回転、スケールを調整
				//=====
				gameManagerObj.ajustInstantiateObj(goCrystalBlueOnLock, goZmLockOnQueen, new Vector3(0,0,0));
			}
		}else if(argumentArr[1] == "PoleRight"){
			// The relief object is reused if it still exists, but zmObjAllNoneActive destroys it
			// on every zoom change, so in practice it is usually rebuilt.
			if(!goReliefRightPass){
				// ロックプレファブをロード
				//=====
				goReliefRightPass = (GameObject)Instantiate (goReliefRightPassPrefab, transform.position, transform.rotation);
				//ローカル位置、座標、回転、スケールを調整
				//=====
				gameManagerObj.ajustInstantiateObj(goReliefRightPass, gameManagerObj.goPanelZoom, new Vector3(0,0,0));
			}else{
				goReliefRightPass.gameObject.SetActive(true);
			}
		}
		//不用オブジェクト削除
		//=====
		Resources.UnloadUnusedAssets();
	}
	
	//======================================================
	//ズームイージング終了用メソッド
	//====
	private void zoomEndClick(string[] argumentArr){
		// Same argument layout as zoomStartClick. The base close runs first, and then the stage
		// decides whether another zoom should open next.
		int iZoomNumber = int.Parse(argumentArr[0]);
		string strZoomType = argumentArr[1];
		gameManagerObj.baseZoomEndClick(strZoomType, iZoomNumber);
		//ズーム用フラグ初期化
		bItem4ZoomFlg = false;
		// Closing any zoom disarms createLongBranch.
		bItem6ZoomFlg = false;

		//閉じたオブジェクトによって、次に表示するズームオブジェクトを分岐
		//=====
		
        if(strZoomType == "Bag") {
		    // Closing the bag discards both bag items. bagClick("Open") or a later bag zoom
		    // rebuilds whichever is still unowned.
		    GameObject.Destroy(goIcePick);
			goIcePick = null;
			GameObject.Destroy(goRope);
			goRope = null;
	    }else if(strZoomType == "Item1"){
			// Closing an item zoom before that item is owned returns to the place it was found.
			// For example, closing Item1 while item1GetFlg is false reopens the angel shelf with
			// the red crystal placed again.
			if(!gameManagerObj.item1GetFlg){
				// 鍵ズームに戻る
				zoomArr = new string[2]{"1", "AngelUnder"};
				zoomStartClick(zoomArr);
				//アニメション終了
				goZmLockOnAngel.SetActive(false);
				//背景画像を変更
				gameManagerObj.goZmAngelUnderCover.SetActive(false);
				gameManagerObj.gbmZmAngelUnder.strArgument = "Close";
				// ロックプレファブをロード
				//=====
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/ZmCrystalRed", typeof(GameObject));
				goZmCrystalRed = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				//ローカル位置、座標、回転、スケールを調整
				//=====
				gameManagerObj.ajustInstantiateObj(goZmCrystalRed, gameManagerObj.goZmAngelUnder, new Vector3(0,0,0));
			}
		}else if(strZoomType == "Item4"){
			// Rope not yet owned: return to the bag zoom with the rope shown.
			if(!gameManagerObj.item4GetFlg){
				// バッグズームに戻る
				zoomArr = new string[2]{"1", "Bag"};
				zoomStartClick(zoomArr);
				gameManagerObj.uisZmBag.spriteName = "bg1_ZmBagOpen";
				gameManagerObj.gbmZmBag.strArgument = "Close";
				if (!goRope) {
	   				goRope = (GameObject)Instantiate (goRopePrefab, transform.position, transform.rotation);
	   				//ローカル位置、座標、回転、スケールを調整
	   				//=====
		   			gameManagerObj.ajustInstantiateObj(goRope, gameManagerObj.goZmBag, new Vector3(0,0,0));
				}else{
					goRope.SetActive(true);
				}
			}
		}else if(strZoomType == "Item5"){
			if(!gameManagerObj.item5GetFlg){
				zoomArr = new string[2]{"1", "Bag"};
				zoomStartClick(zoomArr);
				gameManagerObj.uisZmBag.spriteName = "bg1_ZmBagOpen";
				gameManagerObj.gbmZmBag.strArgument = "Close";
				if (!goIcePick) {
	   				goIcePick = (GameObject)Instantiate (goIcePickPrefab, transform.position, transform.rotation);
	   				//ローカル位置、座標、回転、スケールを調整
	   				//=====
		   			gameManagerObj.ajustInstantiateObj(goIcePick, gameManagerObj.goZmBag, new Vector3(0,0,0));
				}else{
					goIcePick.SetActive(true);
				}
			}
		}else if(strZoomType == "Item7"){
			// Pink crystal not yet owned: return to the queen shelf with its lock hidden and
			// ZmCrystal placed in the zoom panel.
			if(!gameManagerObj.item7GetFlg){
				zoomArr = new string[2]{"1", "QueenUnder"};
				zoomStartClick(zoomArr);
				//アニメション終了
				goZmLockOnQueen.SetActive(false);
				//背景画像を変更
				gameManagerObj.uisZmQueenUnderCover.spriteName = "bg3_ZmShelfOpen";
				gameManagerObj.gbmZmQueenUnder.strArgument = "Close";
				
				// ロックプレファブをロード
				//=====
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/ZmCrystal", typeof(GameObject));
				goCrystal = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				//ローカル位置、座標、回転、スケールを調整
				//=====
				gameManagerObj.ajustInstantiateObj(goCrystal, gameManagerObj.goPanelZoom, new Vector3(0,0,0));
			}
		}else if(strZoomType == "AngelUnder"){
	   		// Destroying the angel overlay makes the next zoomStartClick rebuild it and read the
	   		// current digits again.
	   		GameObject.Destroy(goZmLockOnAngel);
			goZmLockOnAngel = null;
		}else if(strZoomType == "QueenUnder"){
	   		// Closing the queen zoom destroys the overlay, all three markers and the zoom crystal.
	   		// They are rebuilt from the take flags on the next open.
	   		GameObject.Destroy(goZmLockOnQueen);
	   		GameObject.Destroy(goCrystalRedOnLock);
	   		GameObject.Destroy(goCrystalYellowOnLock);
	   		GameObject.Destroy(goCrystalBlueOnLock);
	   		GameObject.Destroy(goCrystal);
			goZmLockOnQueen = null;
			goCrystalRedOnLock = null;
			goCrystalYellowOnLock = null;
			goCrystalBlueOnLock = null;
			goCrystal = null;
		}else if(strZoomType == "PoleRight"){
	   		GameObject.Destroy(goReliefRightPass);	
			goReliefRightPass = null;
		}
		//不用オブジェクト削除
		//=====
		Resources.UnloadUnusedAssets();
	}
	
	// ズームオブジェクトを一括でアクティブ解除
	//=====
	void zmObjAllNoneActive(){
		// Lock overlays are only hidden here, so their state survives. goCrystal and the relief
		// object are destroyed and rebuilt on demand.
		gameManagerObj.baseZmObjAllNoneActive();
		if(goZmLockOnDevil){
			goZmLockOnDevil.SetActive(false);
		}
		if(goZmLockOnAngel){
			goZmLockOnAngel.SetActive(false);
		}
		if(goCrystal){
	   		GameObject.Destroy(goCrystal);	
			goCrystal = null;
		}
		if(goReliefRightPass){
	   		GameObject.Destroy(goReliefRightPass);	
			goReliefRightPass = null;
		}
	}
	
	// バッグボタンクリック処理
	//=====
	void bagClick(string actType){	
		// Only "Close" and "Open" have stage handling; any other actType is passed to the base
		// only.
		gameManagerObj.baseBagClick(actType);
		// Bag items are only deactivated on close, so reopening can reuse them with
		// SetActive(true).
		if(actType == "Close"){
            if (goIcePick) {
                goIcePick.SetActive(false);
			}
			if (goRope) {
				goRope.SetActive(false);
			}
		}else if(actType == "Open"){
			// Each bag item appears only while its own item flag is false.
			if(!gameManagerObj.item4GetFlg){
				//ロープアイテムを配置
				if (!goRope) {
	   				goRope = (GameObject)Instantiate (goRopePrefab, transform.position, transform.rotation);
	   				//ローカル位置、座標、回転、スケールを調整
	   				//=====
		   			gameManagerObj.ajustInstantiateObj(goRope, gameManagerObj.goZmBag, new Vector3(0,0,0));
				}else{
					goRope.SetActive(true);
				}
			}
			if(!gameManagerObj.item5GetFlg){
				//アイスピックアイテムを配置
				if (!goIcePick) {
	    			goIcePick = (GameObject)Instantiate (goIcePickPrefab, transform.position, transform.rotation);
	   				//ローカル位置、座標、回転、スケールを調整
	   				//=====
		   			gameManagerObj.ajustInstantiateObj(goIcePick, gameManagerObj.goZmBag, new Vector3(0,0,0));
				}else{
					goIcePick.SetActive(true);
				}
			}
		}
	}
	// =====================================
	// クリックイージングメソッド
	// =====================================
	// 窓クリックイベントメソッド
	//=====
	void windowClick(){
		gameManagerObj.baseWindowClick();
	}
	// ポールクリックイベントメソッド
	//=====
	void poleClick(string actType){
		gameManagerObj.basePoleClick(actType);
    }
	// シェルフ東クリックイベントメソッド
	//=====
	void devilShelfClick(string actType){
		// While locked, the tap plays common dialogue 14 and the lock sound, and the base shelf
		// handler never runs.
		if(gameManagerObj.bLockOnDevilLockFlg){
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14, "Common");
			// iPodタッチロック音モード
			AudioMng.instance.playSE("asDoorLockSE");
			return;
		}
		gameManagerObj.baseDevilShelfClick(actType);
	}
	// シェルフ西クリックイベントメソッド
	//=====
	void queenShelfClick(string actType){
		// Same lock guard as the devil shelf, with the same dialogue and sound.
		if(gameManagerObj.bLockOnQueenLockFlg){
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14, "Common");
			// iPodタッチロック音モード
			AudioMng.instance.playSE("asDoorLockSE");
			return;
		}
		gameManagerObj.baseQueenShelfClick(actType);
		// Closing hides the shelf crystal and shows the lock overlay again with its markers
		// rebuilt from the take flags. goZmLockOnQueen must already exist from zoomStartClick; if
		// it is null, .gameObject throws.
		if(actType == "Close"){
			GameObject.Destroy(goCrystal);
			goCrystal = null;
			goZmLockOnQueen.gameObject.SetActive(true);
			if(bRedCrystalTakeFlg){
				// ロックプレファブをロード
				//=====
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/CrystalRedOnLock", typeof(GameObject));
				goCrystalRedOnLock = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				//ローカル位置、座標、回転、スケールを調整
				//=====
				gameManagerObj.ajustInstantiateObj(goCrystalRedOnLock, goZmLockOnQueen, new Vector3(0,0,0));
			}
			
			if(bYellowCrystalTakeFlg){
				// ロックプレファブをロード
				//=====
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/CrystalYellowOnLock", typeof(GameObject));
				goCrystalYellowOnLock = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				//ローカル位置、座標、回転、スケールを調整
				//=====
				gameManagerObj.ajustInstantiateObj(goCrystalYellowOnLock, goZmLockOnQueen, new Vector3(0,0,0));
			}
			
			if(bBlueCrystalTakeFlg){
				// ロックプレファブをロード
				//=====
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/CrystalBlueOnLock", typeof(GameObject));
				goCrystalBlueOnLock = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				//ローカル位置、座標、回転、スケールを調整
				//=====
				gameManagerObj.ajustInstantiateObj(goCrystalBlueOnLock, goZmLockOnQueen, new Vector3(0,0,0));
			}
		}else if(actType == "Open"){
			// Opening shows the pink crystal only while item 7 is unowned, and the lock overlay
			// and its markers are hidden and destroyed.
			if(!gameManagerObj.item7GetFlg){
				if (!goCrystal) {
	   				// ロックプレファブをロード
					//=====
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/ZmCrystal", typeof(GameObject));
					goCrystal = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
					//ローカル位置、座標、回転、スケールを調整
					//=====
		   			gameManagerObj.ajustInstantiateObj(goCrystal, gameManagerObj.goPanelZoom, new Vector3(0,0,0));
				}
			}
			goZmLockOnQueen.gameObject.SetActive(false);
	   		GameObject.Destroy(goCrystalRedOnLock);
	   		GameObject.Destroy(goCrystalYellowOnLock);
	   		GameObject.Destroy(goCrystalBlueOnLock);
			goCrystalRedOnLock = null;
			goCrystalYellowOnLock= null;
			goCrystalBlueOnLock= null;
		}
	}
	// シェルフ北クリックイベントメソッド
	//=====
	void angelShelfClick(string actType){
		// Unlike the other two shelves, the locked angel shelf plays only the dialogue, with no
		// lock sound.
		if(gameManagerObj.bLockOnAngelLockFlg){
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14, "Common");
			return;
		}
		gameManagerObj.baseAngelShelfClick(actType);
		// Closing discards the red crystal and shows the lock overlay again. Opening places the
		// crystal only while item 1 is unowned. goZmLockOnAngel must already exist.
		if(actType == "Close"){
			GameObject.Destroy(goZmCrystalRed);
			goZmCrystalRed = null;
			goZmLockOnAngel.gameObject.SetActive(true);
		}else if(actType == "Open"){
			if(!gameManagerObj.item1GetFlg){
				//赤クリスタルを配置
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/ZmCrystalRed", typeof(GameObject));
	   			goZmCrystalRed = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
	   			//ローカル位置、座標、回転、スケールを調整
	   			//=====
		   		gameManagerObj.ajustInstantiateObj(goZmCrystalRed, gameManagerObj.goZmAngelUnder, new Vector3(0,0,0));
			}
			goZmLockOnAngel.gameObject.SetActive(false);
		}
	}

	
	
	// view6ドアクリックイベントメソッド
	//=====
	IEnumerator view6DoorClick(){
		// Coroutine. With item 7 chosen, the crystal is consumed and the stage ends; otherwise the
		// base door handler runs.
		if(gameManagerObj.bItem7ChoiceFlg){
			// The choice flag is cleared before the 4-second wait, so a second tap during the
			// animation falls through to baseView6DoorClick instead of starting the ending twice.
			gameManagerObj.bItem7ChoiceFlg = false;
			
			// アイコンアニメション
			gameManagerObj.costItemIcon(gameManagerObj.item7IconObj, gameManagerObj.item7IconGbm);
			
			// クリスタル使用アニメション開始
			//=====
			gameManagerObj.StartCoroutine ("useCrystal", new Vector3(-95,-260,0));
			// The icon and zoom object are destroyed only after the manager's useCrystal
			// coroutine, started by name with a screen position, has had 4 seconds to play.
			yield return new WaitForSeconds(4f);
			//アイコンオブジェクト削除
			GameObject.Destroy(gameManagerObj.item7IconObj);
			gameManagerObj.item7IconObj = null;
			//ズームオブジェクト削除
			GameObject.Destroy(gameManagerObj.goZmItem7);
			gameManagerObj.goZmItem7 = null;
			//不用オブジェクト削除
		    //=====
		   	Resources.UnloadUnusedAssets();
			// ステージクリアフラグ
			gameManagerObj.bStageClearFlg = true;
			// エンディング突入
			gameManagerObj.GCtalkingframemanager.StartTalking(16);
		}else{
			gameManagerObj.baseView6DoorClick();
		}
	}
	
	// カーテンクリックイベントメソッド
	//=====
	IEnumerator curtainClick(){
		// bCurtainTapFlg stays true for the 0.6-second animation, so taps during it are dropped
		// and not counted.
		if(bCurtainTapFlg){
			yield break;
		}
		// The count is incremented before the wait, so it already includes this tap when the
		// thresholds are checked.
		iCurtainTapNum++;
		bCurtainTapFlg = true;
		gameManagerObj.uisaCurtain.enabled = true;
		AudioMng.instance.playSE("asBagSE");
		// When the wait ends, the animation is reset and disabled, and the curtain sprite is
		// restored before the tap count is evaluated.
		yield return new WaitForSeconds(0.6f);
		bCurtainTapFlg = false;
		gameManagerObj.uisCurtain.spriteName = "bg6_Curtain";
		gameManagerObj.uisaCurtain.Reset();
		gameManagerObj.uisaCurtain.enabled = false;

		// カーテンタップ回数で分岐
        if(iCurtainTapNum >= 3 && !gameManagerObj.item3GetFlg && !bBuleCrystalDropFlg){
        	// 青クリスタル落下
     		AudioMng.instance.playSE("asCrystalSE");
			// The third tap drops the blue crystal, provided it is neither dropped nor owned, and
			// the count restarts at 0. The card branch therefore needs seven further taps: for
			// example, taps 1–3 drop the crystal, and tap 10 (count 7) drops the card.
			iCurtainTapNum = 0;
			bBuleCrystalDropFlg = true;
	   		// 青クリスタルプレファブを配置
	   		//=====
			goBlueCrystal = (GameObject)Instantiate (goBlueCrystalPrefab, transform.position, transform.rotation);
   			//ローカル位置、座標、回転、スケールを調整
   			//=====
			gameManagerObj.ajustInstantiateObj(goBlueCrystal, gameManagerObj.goPanelView1, new Vector3(0,0,0));
       }else if(iCurtainTapNum >= 7 && UnityEngine.PlayerPrefs.GetInt("iGalleryNo04") != 1 && !gameManagerObj.goGalleryItem){
			// ギャラリーカード落下用フラグ
			bGalleryCardDropFlg = true;
			// ロックプレファブをロード
			//=====
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/GalleryCard", typeof(GameObject));
			// The card is created only if none currently exists, and the drop flag lets view 6
			// recreate it on later visits.
			gameManagerObj.goGalleryItem = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			//ローカル位置、座標、回転、スケールを調整
			//=====
			gameManagerObj.ajustInstantiateObj(gameManagerObj.goGalleryItem, gameManagerObj.goPanelView1, new Vector3(0,0,0));
		}
	}
	
	// 右カーテンクリックイベントメソッド
	//=====
	void rightCurtainClick(){
		// The right curtain uses only the shared base behaviour, with no tap counting.
		gameManagerObj.baseCurtainClick();
	}

	//右通路のクリック
	//=====
	void rightPassClick(){
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(0, "Stg04");
	}

	//右ロックのヒントクリック
	//=====
	void lockHintClick(){
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(1, "Stg04");
	}
	
	//ステージ制御---------------------------------
	// view7の処理
	//=====
	void view7Click(){
		gameManagerObj.baseView7Click();
	}
	// 湖クリックイベントメソッド
	//=====
	void lakeClick(){
		gameManagerObj.baseLakeClick();
	}
	//クリスタルクリックで、クリスタルズームC
	//=====
	void crystalClick(){
		gameManagerObj.baseCrystalClick();
	}

	// キーワード入力時処理メソッド 引数はマテリアルが持つ数字の番号 n=4
	//=====
	void inputLockLeftPanel(string[] argumentArr){
		//ロック中かをチェック
		if(!gameManagerObj.bLockOnDevilLockFlg){
			// Once the devil lock is open, any further code input simply opens the shelf.
			devilShelfClick("Open");
			return;
		}
		// The base updates the four digits from argumentArr. The stage then rebuilds the entered
		// code from them.
		gameManagerObj.baseInputLockLeftPanel(argumentArr, strLockWordLeft);
		// The leading "" forces string concatenation. Digits 1, 0, 2, 3 give "1023", whereas
		// adding the ints would give 6.
		gameManagerObj.strLockTextLeft = "" + gameManagerObj.iLockNumberLeft1 + gameManagerObj.iLockNumberLeft2 + gameManagerObj.iLockNumberLeft3
				+ gameManagerObj.iLockNumberLeft4;
		
		//指定したワードが入力されたかチェック
		//=====
		if(strLockWordLeft == gameManagerObj.strLockTextLeft){
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(15, "Common");
			// irisDoorSE
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			// 解除フラグを立てる
			gameManagerObj.bLockOnDevilLockFlg = false;
			// irisDoorSE
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			// ロックプレファブの非表示
	   		goZmLockOnDevil.SetActive(false);
			// 背景画像を切り替える
			gameManagerObj.uisZmDevilUnderCover.spriteName = "bg3_ZmShelfOpen";
			gameManagerObj.gbmZmDevilUnder.strArgument = "Close";
		}
    }
	

	// 右側のロック入力時処理メソッド 
	//=====
	void inputLockRightPanel(string[] argumentArr){
		//ロック中かをチェック
		if(!gameManagerObj.bLockOnAngelLockFlg){
			// Once the angel lock is open, further input opens the shelf instead.
			angelShelfClick("Open");
			return;
		}
		gameManagerObj.baseInputLockRightPanel(argumentArr, strLockWordRight);
		// Built the same way as the left code: four digits joined into one four-character string.
		gameManagerObj.strLockTextRight = "" + gameManagerObj.iLockNumberRight1 + gameManagerObj.iLockNumberRight2 + gameManagerObj.iLockNumberRight3
				+ gameManagerObj.iLockNumberRight4;
		//指定したワードが入力されたかチェック
		//=====
		if(strLockWordRight == gameManagerObj.strLockTextRight && !gameManagerObj.item1GetFlg){
			// The lock opens only when the code matches and the red crystal is not yet owned. The
			// code then clears the lock flag, hides the overlay, shows the open shelf and places
			// the red crystal.
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(15, "Common");
			// irisDoorSE
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			// 解除フラグを立てる
			gameManagerObj.bLockOnAngelLockFlg = false;
			// irisDoorSE
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			// ロックプレファブの非表示
	   		goZmLockOnAngel.SetActive(false);
			// 背景画像を切り替える
			gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen";
			// The button is switched to "Close" so that the next shelf tap closes it.
			gameManagerObj.gbmZmAngelUnder.strArgument = "Close";
			// 赤クリスタルを配置
			//=====
   		    goZmCrystalRed = (GameObject)Instantiate (goZmCrystalRedPrefab, transform.position, transform.rotation);
			//ローカル位置、座標、回転、スケールを調整
			//=====
			gameManagerObj.ajustInstantiateObj(goZmCrystalRed, gameManagerObj.goZmAngelUnder, new Vector3(0,0,0));
		}
    }
    
	// 黄色クリスタルクリックイベントメソッド
	//=====
	void yellowCrystalClick(){
		// Checked in priority order: long branch with item 6 chosen, then item 5 chosen, then
		// short branch chosen, then anything else. Only the first reaches the crystal, by opening
		// the Item2 zoom.
		if(bLongBranchFlg && gameManagerObj.bItem6ChoiceFlg){
			// 黄色クリスタルのズームに移動
			zoomArr = new string[2]{"1", "Item2"};
			zoomStartClick(zoomArr);
		} else if(gameManagerObj.bItem5ChoiceFlg){
			// 届かない
			bUnReachFlg = true;
			// Ice pick chosen: Stg04 dialogue 4. Each failed branch also sets bUnReachFlg.
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(4, "Stg04");
		}else if(gameManagerObj.bItem6ChoiceFlg && !bLongBranchFlg){
			// 届きそう
			bUnReachFlg = true;
			// Short branch chosen: Stg04 dialogue 5.
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(5, "Stg04");
		}else{
			// 届かない
			bUnReachFlg = true;
			// Any other state: Stg04 dialogue 3.
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(3, "Stg04");
		}
	}
	
	//ニクス制御----------------------------------
	void talkNics(){
		//セリフ再生となるので、現在の画面における状態ごとに処理を分ける
		//=====
		
		//ブランチ入手前のニクスのトーク
		//=====
		AudioMng.instance.playSE("asZoomSE");
	    // After a failed reach and before the branch is owned, Nics plays talk 11 and loses his
	    // hands. Once the branch is owned, he plays talk 14; otherwise talk 6.
	    if(bUnReachFlg && !gameManagerObj.item6GetFlg){
			gameManagerObj.GCtalkingframemanager.StartTalking(11);
			GameObject.Destroy(gameManagerObj.goNicsHandLeft);
			gameManagerObj.goNicsHandLeft = null;
			GameObject.Destroy(gameManagerObj.goNicsHandRight);
			gameManagerObj.goNicsHandRight = null;
		}else if(gameManagerObj.item6GetFlg){
			//ブランチ入手後のニクスのトーク
			//=====
			gameManagerObj.GCtalkingframemanager.StartTalking(14);
		}else{
			//トーク6番を再生する
			//=====
			gameManagerObj.GCtalkingframemanager.StartTalking(6);
		}
	}
	
	
	//中央の穴をクリック処理
	//=====
	void centerHoleClick(){
		//アイテム1のフラグが立っているかチェック
		//=====
		if(gameManagerObj.bItem1ChoiceFlg){
			// With the red crystal chosen, it is consumed: its icon is animated, and the icon and
			// zoom object are destroyed.
			gameManagerObj.costItemIcon(gameManagerObj.item1IconObj, gameManagerObj.item1IconGbm);
			//アイコンオブジェクト削除
			GameObject.Destroy(gameManagerObj.item1IconObj);
			gameManagerObj.item1IconObj = null;
			//ズームオブジェクト削除
			GameObject.Destroy(gameManagerObj.goZmItem1);
			gameManagerObj.goZmItem1 = null;
			//不用オブジェクト削除
		    //=====
		   	Resources.UnloadUnusedAssets();
			//アイテム1フラグを切る
			gameManagerObj.bItem1ChoiceFlg = false;
			// ロックプレファブをロード
			//=====
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/CrystalRedOnLock", typeof(GameObject));
			goCrystalRedOnLock = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			//ローカル位置、座標、回転、スケールを調整
			//=====
			gameManagerObj.ajustInstantiateObj(goCrystalRedOnLock, goZmLockOnQueen, new Vector3(0,0,0));
			// The take flag must be set before openLockOnQueen, so that its all-three check counts
			// this crystal.
			bRedCrystalTakeFlg = true;
			// If this is the third crystal, openLockOnQueen destroys the marker that was just
			// created on the lock. The panel marker below is added either way.
			openLockOnQueen();

			// ロックプレファブをロード
			//=====
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/CrystalRedOnPanel", typeof(GameObject));
			goRedCrystalOnPanel = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			//ローカル位置、座標、回転、スケールを調整
			//=====
			gameManagerObj.ajustInstantiateObj(goRedCrystalOnPanel, gameManagerObj.goPanelView1, new Vector3(0,0,0));
		}else{
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(2, "Stg04");
		}
	}
	
	//左の穴をクリック処理
	//=====
	void leftHoleClick(){
		//アイテム2のフラグが立っているかチェック
		//=====
		if(gameManagerObj.bItem2ChoiceFlg){
			// Same sequence as centerHoleClick, for the yellow crystal (item 2).
			gameManagerObj.costItemIcon(gameManagerObj.item2IconObj, gameManagerObj.item2IconGbm);
			//アイコンオブジェクト削除
			GameObject.Destroy(gameManagerObj.item2IconObj);
			gameManagerObj.item2IconObj = null;
			//ズームオブジェクト削除
			GameObject.Destroy(gameManagerObj.goZmItem2);
			gameManagerObj.goZmItem2 = null;
			//不用オブジェクト削除
		    //=====
		   	Resources.UnloadUnusedAssets();
			//アイテム2フラグを切る
			gameManagerObj.bItem2ChoiceFlg = false;
			
			// ロックプレファブをロード
			//=====
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/CrystalYellowOnLock", typeof(GameObject));
			goCrystalYellowOnLock = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			//ローカル位置、座標、回転、スケールを調整
			//=====
			gameManagerObj.ajustInstantiateObj(goCrystalYellowOnLock, goZmLockOnQueen, new Vector3(0,0,0));
			
			// Set before openLockOnQueen, for the same reason as the red flag.
			bYellowCrystalTakeFlg = true;
			
			// May open the shelf immediately if the red and blue crystals are already in.
			openLockOnQueen();
			
			// ロックプレファブをロード
			//=====
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/CrystalYellowOnPanel", typeof(GameObject));
			goYellowCrystalOnPanel = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			//ローカル位置、座標、回転、スケールを調整
			//=====
			gameManagerObj.ajustInstantiateObj(goYellowCrystalOnPanel, gameManagerObj.goPanelView1, new Vector3(0,0,0));
		}else{
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(2, "Stg04");
		}
	}
	//右の穴をクリック処理
	//=====
	void rightHoleClick(){
		//アイテム3のフラグが立っているかチェック
		//=====
		if(gameManagerObj.bItem3ChoiceFlg){
			// Same sequence for the blue crystal (item 3).
			gameManagerObj.costItemIcon(gameManagerObj.item3IconObj, gameManagerObj.item3IconGbm);
			//アイコンオブジェクト削除
			GameObject.Destroy(gameManagerObj.item3IconObj);
			gameManagerObj.item3IconObj = null;
			//ズームオブジェクト削除
			GameObject.Destroy(gameManagerObj.goZmItem3);
			gameManagerObj.goZmItem3 = null;
			//不用オブジェクト削除
		    //=====
		   	Resources.UnloadUnusedAssets();
			//アイテム3フラグを切る
			gameManagerObj.bItem3ChoiceFlg = false;
			
			// ロックプレファブをロード
			//=====
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/CrystalBlueOnLock", typeof(GameObject));
			goCrystalBlueOnLock = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			//ローカル位置、座標、回転、スケールを調整
			//=====
			gameManagerObj.ajustInstantiateObj(goCrystalBlueOnLock, goZmLockOnQueen, new Vector3(0,0,0));
			
			// Set before openLockOnQueen, for the same reason as the other two flags.
			bBlueCrystalTakeFlg = true;
			
			openLockOnQueen();
			
			// ロックプレファブをロード
			//=====
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/CrystalBlueOnPanel", typeof(GameObject));
			goBlueCrystalOnPanel = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			//ローカル位置、座標、回転、スケールを調整
			//=====
			gameManagerObj.ajustInstantiateObj(goBlueCrystalOnPanel, gameManagerObj.goPanelView1, new Vector3(0,0,0));
		}else{
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(2, "Stg04");
		}
	}
	
	/// <summary>
	/// Called after each crystal insertion. The item sound plays every time, but the shelf opens
	/// only on the insertion that completes the set.
	/// </summary>
	void openLockOnQueen(){
		AudioMng.instance.playSE("asItemGetSE");
		// Example: with red and yellow already in, inserting blue makes all three flags true. The
		// markers are removed, the open-shelf art is shown, the overlay is hidden, ZmCrystal is
		// placed, and the queen lock is cleared.
		if(bRedCrystalTakeFlg && bYellowCrystalTakeFlg && bBlueCrystalTakeFlg){
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(15, "Common");
	   		GameObject.Destroy(goCrystalRedOnLock);
	   		GameObject.Destroy(goCrystalYellowOnLock);
	   		GameObject.Destroy(goCrystalBlueOnLock);
			goCrystalRedOnLock = null;
			goCrystalYellowOnLock = null;
			goCrystalBlueOnLock = null;
			
			gameManagerObj.uisZmQueenUnderCover.spriteName = "bg3_ZmShelfOpen";
			// goZmLockOnQueen must exist here. The hole handlers also parent their markers to it.
			goZmLockOnQueen.SetActive(false);
			// ロックプレファブをロード
			//=====
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage4/ZmCrystal", typeof(GameObject));
			goCrystal = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			//ローカル位置、座標、回転、スケールを調整
			//=====
			gameManagerObj.ajustInstantiateObj(goCrystal, gameManagerObj.goPanelZoom, new Vector3(0,0,0));
			
			// After this, queenShelfClick no longer blocks the shelf with the lock dialogue.
			gameManagerObj.bLockOnQueenLockFlg = false;
			AudioMng.instance.playSE("asShelfOpenSE");
		}
	}
}
