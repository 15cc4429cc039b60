/*
 * Runs stage 1 of a scene-based puzzle. Seven views share one panel, goPanelView1: each move in
 * footerViewChangeClick destroys the objects of the view being left and creates those the
 * destination shows, depending on GameManager's item-got flags. Item pickup, zoom start and end,
 * and snowman building read and write shared GameManager state: choice flags, zoom sprites and the
 * footer button gbmSerifFotter. createSnowMan counts placed parts in iSnowManStep; at six it locks
 * movement and starts changeWhite, which swaps the parts for the finished snowman. SnowManClick
 * then starts the clear talk a single time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// ステージ1制御
/// <para>ステージ1の処理を制御する。</para>
/// </summary>
public class Stage1 : MonoBehaviour {

	//*--追加部品--*//
	private GameObject goHat;
	/// <summary>
	/// Public, so it is serialized on the component; unlike the other parts, the view 2 snow
	/// animation is instantiated from this reference instead of through Resources.Load.
	/// </summary>
	public GameObject goSnowAnimetionPrefab;
	/// <summary>
	/// Instance on view 2; destroyed when moving to view 1 or view 3.
	/// </summary>
	private GameObject goSnowAnimetion;
	/// <summary>
	/// Snow block shown on view 2. Once Item3 is taken, its sprite becomes stg1_bg2_snowBlock2 and
	/// its button's functionName is emptied, both here and in itemGet.
	/// </summary>
	private GameObject goSnowMassItem;
	private UISprite uisSnowMassItem;
	private	GameButtonManager gbmSnowMassItem;
	/// <summary>
	/// Carrot placed inside the goZmAngelUnder zoom; created by angelShelfClick("Open") or
	/// zoomEndClick("Item1"), removed on pickup or angelShelfClick("Close").
	/// </summary>
	private GameObject goCarrot;
	/// <summary>
	/// Stone in the Throne zoom; created by zoomStartClick and removed by zoomEndClick,
	/// zmObjAllNoneActive or pickup.
	/// </summary>
	private GameObject goStone;
	/// <summary>
	/// Snow mass on view 5; its sprite is switched to the finished snowman in changeWhite.
	/// </summary>
	private GameObject goSnowMass;
	private UISprite uisSnowMass;
	/// <summary>
	/// Only its UIAtlas component is used, swapped onto the Item3 zoom image so the sprite name
	/// item_stg1_SnowHead2 can be found there.
	/// </summary>
	public GameObject newAtlasItem3Prefab;
	private UIAtlas newAtlasItem3;
	/// <summary>
	/// Muffler on view 6; created only while item5GetFlg is false.
	/// </summary>
	private GameObject goMuffler;
	/// <summary>
	/// Branch inside the Lake zoom; goBranchOnView is the copy shown on view 7.
	/// </summary>
	private GameObject goBranch;
	private GameObject goBranchOnView;

	//*--親オブジェクト部品--*//
	private GameObject goMngObj;
	protected GameObject masterObj;
	/// <summary>
	/// GameManager on this same GameObject. Nearly all shared state and base handling go through
	/// it, so it must be set in Awake before Start or any handler runs.
	/// </summary>
	protected GameManager gameManagerObj;

	//*--追加フラグ群--*//
	private bool bSnowMassClickFlg = false;	//小雪玉クリック済みフラグ
	/// <summary>
	/// Part flags are never reset here. Leaving view 5 through view 4 or view 6 destroys the part
	/// instances, and entering view 5 rebuilds one instance for each flag that is true.
	/// </summary>
	private bool bHeadSetFlg = false;		//頭セット済みフラグ
	private bool bHandSetFlg = false;		//腕セット済みフラグ
	private bool bMufflerSetFlg = false;	//マフラーセット済みフラグ
	private bool bFaceSetFlg = false;		//顔セット済みフラグ
	private bool bHatSetFlg = false;		//帽子セット済みフラグ
	private bool bCarrotSetFlg = false;		//鼻セット済みフラグ
	/// <summary>
	/// NonSerialized keeps it out of serialization while other scripts can still read it. Once
	/// true, it blocks createSnowMan, view6DoorClick and curtainClick, and it keeps the face alive
	/// in destroySnowMan.
	/// </summary>
	[System.NonSerialized] public bool bSnowManCompFlg = false;	//雪玉制作終了フラグ

	//*--移動処理--*//
	private bool bMoveOKFlg = true;	//移動OKフラグ

		//*--汎用処理--*//
	private int iSnowManStep = 0;		//スノーマン状態
	/// <summary>
	/// Snowman part instances on goPanelView1, created by createSnowMan or by the view 5 rebuild
	/// and cleared by destroySnowMan and changeWhite.
	/// </summary>
	private GameObject goSnowManHead;
	private GameObject goSnowManHand;
	private GameObject goSnowManHat;
	private GameObject goSnowManFace;
	private GameObject goSnowManMuffler;
	private GameObject goSnowManNose;
	/// <summary>
	/// Glow shown during changeWhite; faded in and out, then destroyed.
	/// </summary>
	private GameObject goSnowMassLight;
	private string strLockWord 	  = "1589";	//大臣キャビネットの鍵
	private string secretWordShelf     = "6425";	//奥の棚の鍵
	private GameObject goSnowManEyes;
	/// <summary>
	/// Finished snowman, created only by moveView6.
	/// </summary>
	private GameObject	goSnowMan;
	private	GameObject	goKiraKira;
	/// <summary>
	/// Face sprite and animation are re-fetched each time a face instance is made; changeWhite
	/// enables the animation and sets the first eye sprite.
	/// </summary>
	private UISprite		  uisSnowManFace;
	private UISpriteAnimation uisaSnowManFace;
	/// <summary>
	/// Arms created in changeWhite at (-296,-249) and (-106,-248); moveView6 passes them to
	/// ajustInstantiateObj again with (68,-329) and (243,-325).
	/// </summary>
	private	GameObject	goSnowManHandRight;
	private UISprite		  uisSnowManHandRight;
	private	TweenRotation	  trSnowManHandRight;
	private	GameObject	goSnowManHandLeft;
	private UISprite		  uisSnowManHandLeft;
	private	TweenRotation	  trSnowManHandLeft;
	/// <summary>
	/// Reused argument array in the zoom format {zoom number, zoom type}, for example {"1",
	/// "Lake"}.
	/// </summary>
	private string[] zoomArr;

	/// <summary>
	/// 初期処理
	/// <para>変数、アニメ、初期画面の表示等</para>
	/// </summary>
	void Awake () {
		//親オブジェクト取得
		masterObj = gameObject.transform.root.gameObject;
		//コンボネントを変数へ格納	
		gameManagerObj = gameObject.GetComponent<GameManager>();
		// baseAwake runs before the stage number is written, so the value 1 in both GameinfoScript
		// and the manager is what holds once Awake ends.
		gameManagerObj.baseAwake();			//変数初期化処理
		GameinfoScript.challengeStageNum = 1;
		gameManagerObj.iChalengeStage = 1;
	}
	/// <summary>
	/// Start runs after every Awake, so gameManagerObj is set. The hint has 3 pages starting at
	/// index 0, and the stage's opening talk starts before any view objects are placed.
	/// </summary>
	void Start () {
		gameManagerObj.baseStart();			//最初の画面表示
		gameManagerObj.iHintMaxPage = 3;		//最大ページ数セット
		gameManagerObj.iHintStartIndex = 0;	//遊び方セリフ開始Index
		gameManagerObj.keyFlg = true;
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(11 , "Stg01");
		//*--ビューセット--*//
		gameManagerObj.goPanelView1 = gameManagerObj.goUIPanel.transform.FindChild("View1").gameObject;

		//*--帽子セット--*//
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/Hat", typeof(GameObject));
		// The hat is created here without checking item2GetFlg, while the view 1 branch of
		// footerViewChangeClick checks it.
		goHat = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
		gameManagerObj.ajustInstantiateObj(goHat, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );

		//*--カバンセット--*//
		gameManagerObj.goBag = gameManagerObj.goPanelView1.transform.FindChild("Bag").gameObject;
		//*--ドアセット--*//
		gameManagerObj.goDoor = gameManagerObj.goPanelView1.transform.FindChild("Door").gameObject;		
		//*--⑤追加変数の初期化--*//
		GameinfoScript.bBadEndFlg = false;
		// The ending flags are static on GameinfoScript and would keep values from an earlier
		// play, so each start of the stage clears all four.
		GameinfoScript.bNomalEnd1Flg = false;
		GameinfoScript.bNomalEnd2Flg = false;
		GameinfoScript.bTrueEndFlg = false;
	}

	/// <summary>
	/// Update
	/// </summary>
	void Update () {
	}

	//★ビュー６移動
	private IEnumerator moveView6() {
		//*--ボタン使用に--*//
		gameManagerObj.uisHeaderHomeButton.color = new Color(0.4F, 0.3F, 0.3F, 1F);
		// The same tint is applied at snowman completion in createSnowMan.
		gameManagerObj.uisHeaderHelpButton.color = new Color(0.4F, 0.3F, 0.3F, 1F);
		gameManagerObj.uisHeaderHintButton.color = new Color(0.4F, 0.3F, 0.3F, 1F);

		// TweenAlpha.Begin(target, duration, alpha) fades to the given alpha. The white fades in
		// over 1s, the 1.5s wait leaves it opaque for 0.5s, and the fade back to 0 starts while
		// the swaps below happen.
		yield return new WaitForSeconds(1.0F);
		//*--ホワイト演出--*//
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/White", typeof(GameObject));
		gameManagerObj.goWhite = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
		gameManagerObj.ajustInstantiateObj(gameManagerObj.goWhite, gameManagerObj.goUIPanel, new Vector3( 0F, 0F, 0F) );
		TweenAlpha.Begin (gameManagerObj.goWhite, 1F, 1F);		
		yield return new WaitForSeconds(1.5F);
		TweenAlpha.Begin (gameManagerObj.goWhite, 1F, 0F);
		//*--瞬き演出--*//
		gameManagerObj.ajustInstantiateObj(goSnowManHandRight, gameManagerObj.goPanelView1, new Vector3( 68F, -329F, 0F) );
		gameManagerObj.ajustInstantiateObj(goSnowManHandLeft, gameManagerObj.goPanelView1, new Vector3( 243F, -325F, 0F) );
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManEyes", typeof(GameObject));
		// The manager's eye reference is replaced by a fresh SnowManEyes instance, and uisaNicsEye
		// is taken from it.
		gameManagerObj.goNicsEye = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
		gameManagerObj.ajustInstantiateObj(gameManagerObj.goNicsEye, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
		gameManagerObj.uisaNicsEye = (UISpriteAnimation)gameManagerObj.goNicsEye.GetComponent("UISpriteAnimation");
		//*--雪だるまセット--*//
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowMan", typeof(GameObject));
		goSnowMan = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
		gameManagerObj.ajustInstantiateObj(goSnowMan, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );

		// The view 5 snow mass is removed because the SnowMan prefab created above stands in for
		// it from here on.
		Destroy(goSnowMass);
		goSnowMass = null;
		Resources.UnloadUnusedAssets();

		//*--移動OKフラグ--*//
		bMoveOKFlg = true;
		//*--ビュー移動--*//
		footerViewChangeClick(6);
		//*--移動不可フラグ--*//
		bMoveOKFlg = false;
		// Set after the move so the manager records view 6 as current.
		gameManagerObj.panelViewNumber = 6;

		// destroySnowMan, called inside the view 6 move, keeps the face because bSnowManCompFlg is
		// true, so it is removed here.
		Destroy(goSnowManFace);
		goSnowManFace = null;
	}

	//★フッターボタン制御
	private void footerViewChangeClick(int paramViewNumber) {
		// Every view change is ignored while movement is locked; this covers the period after
		// completion.
		if(!bMoveOKFlg) {
			return;
		}
		// The base handler runs first, then the stage objects are swapped. Each branch clears the
		// common objects of the two views next to it in the ring 1-2-3-4-5-6-7-1. For example,
		// view 1 clears views 2 and 7, and view 5 clears views 4 and 6.
		gameManagerObj.baseFooterViewChangeClick(paramViewNumber);		//汎用処理
		//*--ビュー１の場合--*//
		if(paramViewNumber == 1) {
			//--Viewに置いてあるゲームオブジェクト制御--//
			if(goSnowMassItem) {
				// The view 2 snow objects and the view 7 branch are removed. These are the stage
				// objects of view 1's neighbours; objects from farther views are not touched here.
				Destroy(goSnowMassItem);
				goSnowMassItem = null;
			}
			if(goSnowAnimetion) {
				Destroy(goSnowAnimetion);
				goSnowAnimetion = null;
			}
			if(goBranchOnView) {
				Destroy(goBranchOnView);
				goBranchOnView = null;
			}
			//--移動先にコモンオブジェクトがあれば削除--//
			gameManagerObj.view2CommonObjDestroy();
			gameManagerObj.view7CommonObjDestroy();
			//--Viewに配置するゲームオブジェクト制御--//
			if(!gameManagerObj.item2GetFlg) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/Hat", typeof(GameObject));
				goHat = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goHat, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
			}
			// Only view 1 gives the background button a function name; every other branch empties
			// it.
			gameManagerObj.gbmBg.functionName = "zoomText";
		}
		//*--ビュー２の場合--*//
		else if(paramViewNumber == 2) {
			//--Viewに置いてあるゲームオブジェクト制御--//
			if(goHat) {
				// The hat belongs to view 1, a neighbour of view 2, so it is removed on arrival.
				Destroy(goHat);
				goHat = null;
			}
			//--移動先にコモンオブジェクトがあれば削除--//
			gameManagerObj.view1CommonObjDestroy();
			gameManagerObj.view3CommonObjDestroy();
			//--Viewに配置するゲームオブジェクト制御	--//
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowMassItem", typeof(GameObject));
			goSnowMassItem = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
			gameManagerObj.ajustInstantiateObj(goSnowMassItem, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
			uisSnowMassItem = (UISprite)goSnowMassItem.GetComponent("UISprite");
			gbmSnowMassItem = (GameButtonManager)goSnowMassItem.GetComponent("GameButtonManager");
			// If Item3 is already taken, this shows the taken-block sprite and empties the
			// handler, matching what itemGet("Item3") did to the earlier instance.
			if(gameManagerObj.item3GetFlg) {
				uisSnowMassItem.spriteName = "stg1_bg2_snowBlock2";
				gbmSnowMassItem.functionName = "";
			}
			// The animation comes from the serialized prefab, not from Resources.Load.
			goSnowAnimetion = (GameObject)Instantiate(goSnowAnimetionPrefab, transform.position, transform.rotation); 
			gameManagerObj.ajustInstantiateObj(goSnowAnimetion, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
			//--ズーム処理--//
			gameManagerObj.gbmBg.functionName = "";
		}
		//*--ビュー３の場合--*//
		else if(paramViewNumber == 3) {
			//--Viewに置いてあるゲームオブジェクト制御--//
			if(goSnowMassItem) {
				Destroy(goSnowMassItem);
				goSnowMassItem = null;
			}
			if(goSnowAnimetion) {
				Destroy(goSnowAnimetion);
				goSnowAnimetion = null;
			}
			//--移動先にコモンオブジェクトがあれば削除--//
			gameManagerObj.view2CommonObjDestroy();
			gameManagerObj.view4CommonObjDestroy();
			gameManagerObj.gbmBg.functionName = "";
		}
		//*--ビュー４の場合--*//
		else if(paramViewNumber == 4) {
			//--Viewに置いてあるゲームオブジェクト制御--//
			if(goSnowMass) {
				// The snow mass belongs to view 5; destroySnowMan below also removes the part
				// instances placed there.
				Destroy(goSnowMass);
				goSnowMass = null;
			}
			//--移動先にコモンオブジェクトがあれば削除--//
			gameManagerObj.view3CommonObjDestroy();
			gameManagerObj.view5CommonObjDestroy();
			destroySnowMan();
			//--ズーム処理--//
			gameManagerObj.gbmBg.functionName = "";
		}
		//*--ビュー５の場合--*//
		else if(paramViewNumber == 5) {
			//--Viewに配置するゲームオブジェクト制御	--//
			if(goMuffler) {
				// The muffler belongs to view 6, a neighbour of view 5.
				Destroy(goMuffler);
				goMuffler = null;
			}
			//--移動先にコモンオブジェクトがあれば削除--//
			gameManagerObj.view4CommonObjDestroy();
			gameManagerObj.view6CommonObjDestroy();
			//--Viewに配置するゲームオブジェクト制御	--//
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowMass", typeof(GameObject));
			// The snow mass is always created; each part is then re-created from its flag.
			// Example: with only bHeadSetFlg and bCarrotSetFlg true, entering view 5 creates
			// SnowMass, SnowManHead and SnowManNose.
			goSnowMass = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
			gameManagerObj.ajustInstantiateObj(goSnowMass, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
			uisSnowMass = (UISprite)goSnowMass.GetComponent("UISprite");
			if(bHeadSetFlg) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManHead", typeof(GameObject));
				goSnowManHead = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goSnowManHead, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
			}
			if(bHandSetFlg) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManHand", typeof(GameObject));
				goSnowManHand = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goSnowManHand, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
			}
			if(bCarrotSetFlg) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManNose", typeof(GameObject));
				goSnowManNose = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goSnowManNose, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
			}
			if(bHatSetFlg) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManHat", typeof(GameObject));
				goSnowManHat = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goSnowManHat, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
			}
			if(bFaceSetFlg) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManFace", typeof(GameObject));
				goSnowManFace = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goSnowManFace, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
				// A new face instance needs its sprite and animation references fetched again,
				// because changeWhite uses them.
				uisSnowManFace  = (UISprite)goSnowManFace.GetComponent("UISprite");
				uisaSnowManFace = (UISpriteAnimation)goSnowManFace.GetComponent("UISpriteAnimation");
			}
			if(bMufflerSetFlg) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManMuffler", typeof(GameObject));
				goSnowManMuffler = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goSnowManMuffler, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
			}
			//--ズーム処理--//
			gameManagerObj.gbmBg.functionName = "";
		}
		//*--ビュー６の場合--*//
		else if(paramViewNumber == 6) {
			//--Viewに置いてあるゲームオブジェクト制御--//
			if(goSnowMass) {
				// Arriving on view 6 removes the view 5 snow mass, its parts (through
				// destroySnowMan) and the view 7 branch.
				Destroy(goSnowMass);
				goSnowMass = null;
			}
			if(goBranchOnView) {
				Destroy(goBranchOnView);
				goBranchOnView = null;
			}
			//--移動先にコモンオブジェクトがあれば削除--//
			destroySnowMan();
			gameManagerObj.view5CommonObjDestroy();
			gameManagerObj.view7CommonObjDestroy();
			// The muffler is shown only until Item5 is taken.
			if(!gameManagerObj.item5GetFlg) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/Muffler", typeof(GameObject));
				goMuffler = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goMuffler, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
			}
			//--ズーム処理--//
			gameManagerObj.gbmBg.functionName = "";
		}
		//*--ビュー７の場合--*//
		else if(paramViewNumber == 7) {
			//--Viewに置いてあるゲームオブジェクト制御--//
			if(goHat) {
				// The hat and muffler are removed; they belong to view 1 and view 6, view 7's
				// neighbours.
				Destroy(goHat);
				goHat = null;
			}
			if(goMuffler) {
				Destroy(goMuffler);
				goMuffler = null;
			}
			// The branch is shown only until Item4 is taken.
			if(!gameManagerObj.item4GetFlg) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/BranchOnView", typeof(GameObject));
				goBranchOnView = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goBranchOnView, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
			}
			//--移動先にコモンオブジェクトがあれば削除--//
			gameManagerObj.view1CommonObjDestroy();	//コモンオブジェクト１
			gameManagerObj.view6CommonObjDestroy();	//コモンオブジェクト６
			//--ズーム処理--//
			gameManagerObj.gbmBg.functionName = "";
		}
		// Runs after every move that passed the guard, releasing prefabs whose instances were
		// destroyed in the branch above.
		Resources.UnloadUnusedAssets();
	}

	//☆スノーマン制作削除処理
	private void destroySnowMan() {
		if(goSnowManHead) {
			Destroy(goSnowManHead);
			goSnowManHead = null;
		}
		if(goSnowManHand) {
			Destroy(goSnowManHand);
			goSnowManHand = null;
		}
		if(goSnowManNose) {
			Destroy(goSnowManNose);
			goSnowManNose = null;
		}
		if(goSnowManHat) {
			Destroy(goSnowManHat);
			goSnowManHat = null;
		}
		// After completion the face stays, because changeWhite and moveView6 still use it;
		// moveView6 destroys it itself.
		if(goSnowManFace && !bSnowManCompFlg){
			Destroy(goSnowManFace);
			goSnowManFace = null;
		}
		if(goSnowManMuffler) {
			Destroy(goSnowManMuffler);
			goSnowManMuffler = null;
		}
	}	

	/// <summary>
	/// ドアクリック時の処理
	/// <list type="bullet">
	/// 	<item>入口クリック時の処理１</item>
	/// </list>
	/// </summary>
	private void doorClick() {
		//汎用処理
		gameManagerObj.baseDoorClick();
	}

	//*==アイテム取得処理==*//
	private void itemGet(string itemType) {
		// Each case returns at once if its item is already taken, so baseItemGet, the zoom reopen
		// and the sound run only on the first pickup. An unmatched string skips the switch but
		// still reaches baseItemGet with the current iconSpriteName.
		switch(itemType) {
			case "Item1":
				if(gameManagerObj.item1GetFlg) {
					return;
				}
				gameManagerObj.iconSpriteName = "Iconitem_stg1_Carrot";
				//--当該アイテム消去--//
				Destroy(goCarrot);
				goCarrot = null;
				Resources.UnloadUnusedAssets();
			break;
			case "Item2":
				if(gameManagerObj.item2GetFlg) {
					return;
				}
				gameManagerObj.iconSpriteName = "Iconitem_stg1_hat";
				//--当該アイテム消去--//
				Destroy(goHat);
				goHat = null;
				Resources.UnloadUnusedAssets();
			break;
			case "Item3":
				if(gameManagerObj.item3GetFlg) {
					return;
				}
				// Item3 destroys nothing. It rebinds the zoom image button to snowMassClick and
				// marks the view 2 block as taken. This needs uisSnowMassItem and gbmSnowMassItem
				// from a view 2 visit.
				gameManagerObj.iconSpriteName = "Iconitem_stg1_SnowHead1";
				gameManagerObj.gbmZmItem3.functionName  = "snowMassClick";
				gameManagerObj.gbmZmItem3.strArgument   = "";
				
				uisSnowMassItem.spriteName = "stg1_bg2_snowBlock2";
				gbmSnowMassItem.functionName = "";
			break;
			case "Item4":
				if(gameManagerObj.item4GetFlg) {
					return;
				}
				gameManagerObj.iconSpriteName = "Iconitem_stg1_branch";
				// Both branch copies are removed: the one in the Lake zoom and the one on view 7.
				Destroy(goBranch);
				goBranch = null;
				Destroy(goBranchOnView);
				goBranchOnView = null;
				Resources.UnloadUnusedAssets();
			break;
			case "Item5":
				if(gameManagerObj.item5GetFlg) {
					return;
				}
				gameManagerObj.iconSpriteName = "Iconitem_stg1_Muffler";
				//--当該アイテム消去--//
				Destroy(goMuffler);
				goMuffler = null;
				Resources.UnloadUnusedAssets();
			break;
			case "Item6":
				if(gameManagerObj.item6GetFlg) {
					return;
				}
				gameManagerObj.iconSpriteName = "Iconitem_stg1_stone";
				//--当該アイテム消去--//
				Destroy(goStone);
				goStone = null;
				Resources.UnloadUnusedAssets();
			break;
		}
		//汎用アイテム取得処理
		gameManagerObj.baseItemGet(itemType, gameManagerObj.iconSpriteName);
		//--ズーム処理--//
		if(itemType == "Item1") {
			// After a pickup, the zoom where the item lay is reopened with number 1: AngelUnder
			// for Item1, Lake for Item4, Throne for Item6. For Item1 the drawer is also shown
			// open, with its next action set to Close.
			zoomArr = new string[]{"1", "AngelUnder"};
			zoomStartClick(zoomArr);
			gameManagerObj.gbmZmAngelUnder.strArgument = "Close";
			gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen";
		}
		else if(itemType == "Item4") {
			zoomArr = new string[]{"1", "Lake"};
			zoomStartClick(zoomArr);
		}
		else if(itemType == "Item6") {
			zoomArr = new string[]{"1", "Throne"};
			zoomStartClick(zoomArr);
		}
		//SE再生
		AudioMng.instance.playSE("asItemGetSE");
	}

	//☆アイテム選択開始
	private void itemChoiceOn(string[] argumentArr) {
		gameManagerObj.baseItemChoiceOn(argumentArr);
	}

	//*==ズーム実行==*//
	private void zoomStartClick(string[] argumentArr) {
		// Zooms do nothing while movement is locked; this also covers the reopen calls from
		// itemGet and zoomEndClick.
		if(!bMoveOKFlg) {
			return;
		}
		// argumentArr must hold {number, type}; int.Parse throws if the first entry is not an
		// integer. Example: {"1","Throne"} gives iZoomNumber 1 and strZoomType "Throne".
		int iZoomNumber         = int.Parse(argumentArr[0]);
		string strZoomType      = argumentArr[1];
	//---ズーム処理---//
		zmObjAllNoneActive();
		//共通ズーム処理呼び出し
		gameManagerObj.baseZoomStartClick(strZoomType, iZoomNumber);

		switch(strZoomType) {
		case "Item1":
			//セリフ表示（個別）
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(0, "Item");
			//ズーム用グローバル変数に存在を登録
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument  = strZoomType;
			gameManagerObj.gbmSerifFotter.intArgument  = iZoomNumber;
			gameManagerObj.uisZmItem1Img.spriteName = "item_stg1_Carrot";
			break;
		case "Item2":
			//セリフ表示（個別）
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(1 , "Item");
			//ズーム用グローバル変数に存在を登録
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument  = strZoomType;
			gameManagerObj.gbmSerifFotter.intArgument  = iZoomNumber;
			gameManagerObj.uisZmItem2Img.spriteName = "item_stg1_hat";
			break;
		case "Item3":
			// bSnowMassClickFlg is set only by snowMassClick and never cleared. Once set, the zoom
			// always uses the swapped atlas with SnowHead2; before that, only the SnowHead1 name
			// is set, on the atlas that is still unchanged.
			if(bSnowMassClickFlg) {
				//セリフ表示（個別）
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo(3, "Item");
				//新しい雪玉を表示
				newAtlasItem3 = (UIAtlas)newAtlasItem3Prefab.GetComponent("UIAtlas");
				gameManagerObj.uisZmItem3Img.atlas = newAtlasItem3;
				gameManagerObj.uisZmItem3Img.spriteName = "item_stg1_SnowHead2";
			}
			else {
				//クリック未完了で雪玉クリックしていない場合
				if(gameManagerObj.item3GetFlg) {
					gameManagerObj.gbmZmItem3.functionName  = "snowMassClick";
					gameManagerObj.gbmZmItem3.strArgument   = "";
				}
				gameManagerObj.uisZmItem3Img.spriteName = "item_stg1_SnowHead1";
				//セリフ表示（個別）
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo(2 , "Item");
			}
			//ズーム用グローバル変数に存在を登録
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument  = strZoomType;
			gameManagerObj.gbmSerifFotter.intArgument  = iZoomNumber;
			break;
		case "Item4":
			//セリフ表示（個別）
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(4, "Item");
			//ズーム用グローバル変数に存在を登録
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument  = strZoomType;
			gameManagerObj.gbmSerifFotter.intArgument  = iZoomNumber;
			gameManagerObj.uisZmItem4Img.spriteName = "item_stg1_branch";
			break;
		case "Item5":
			//セリフ表示（個別）
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(5, "Item");
			//ズーム用グローバル変数に存在を登録
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument  = strZoomType;
			gameManagerObj.gbmSerifFotter.intArgument  = iZoomNumber;
			gameManagerObj.uisZmItem5Img.spriteName = "item_stg1_Muffler";
			break;
		case "Item6":
			//セリフ表示（個別）
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(6, "Item");
			//ズーム用グローバル変数に存在を登録
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument  = strZoomType;
			gameManagerObj.gbmSerifFotter.intArgument  = iZoomNumber;
			gameManagerObj.uisZmItem6Img.spriteName = "item_stg1_stone";
			break;
		case "Lake":
			// The !goBranch check stops a second branch being stacked into the zoom panel.
			// goBranch is null here after zmObjAllNoneActive, unless it was set since.
			if(!gameManagerObj.item4GetFlg && !goBranch) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/LakeBranch", typeof(GameObject));
				goBranch = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goBranch, gameManagerObj.goPanelZoom, new Vector3( 0F, 0F, 0F) );
			}
			//ズーム用グローバル変数に存在を登録
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument  = strZoomType;
			gameManagerObj.gbmSerifFotter.intArgument  = iZoomNumber;
			break;
		case "Throne":
			if(!gameManagerObj.item6GetFlg && !goStone) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/Stone", typeof(GameObject));
				goStone = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goStone, gameManagerObj.goPanelZoom, new Vector3( 0F, 0F, 0F) );
			}
			//ズーム用グローバル変数に存在を登録
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
			gameManagerObj.gbmSerifFotter.strArgument  = strZoomType;
			gameManagerObj.gbmSerifFotter.intArgument  = iZoomNumber;
			break;
		case "Bag":
			//--ギャラリー情報が未回収でなければ--//
			if(PlayerPrefs.GetInt("iGalleryNo01") != 1 && !gameManagerObj.goGalleryItem) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/GalleryCard", typeof(GameObject));
				gameManagerObj.goGalleryItem = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(gameManagerObj.goGalleryItem, gameManagerObj.goPanelZoom, new Vector3( 0F, 0F, 0F) );
			}
			break;
		}
		Resources.UnloadUnusedAssets();
	}
	//*==ズーム終了==*//
	private void zoomEndClick(string[] argumentArr) {
		// Same {number, type} format as zoomStartClick; the base end handler runs before the stage
		// cleanup.
		int iZoomNumber = int.Parse(argumentArr[0]);
		string strZoomType  = argumentArr[1];
		//共通ズーム処理呼び出し
		gameManagerObj.baseZoomEndClick(strZoomType, iZoomNumber);

		switch(strZoomType) {
		case "Item1":
			// Closing the Item1 zoom while the carrot is still untaken reopens the AngelUnder zoom
			// with the drawer open and puts a new carrot inside it.
			if(!gameManagerObj.item1GetFlg) {
				zoomStartClick(new string[]{"1", "AngelUnder"});
				gameManagerObj.gbmZmAngelUnder.strArgument = "Close";
				gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen";
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/Carrot", typeof(GameObject));
				goCarrot = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goCarrot, gameManagerObj.goZmAngelUnder, new Vector3( 0F, 0F, 0F) );
			}
			break;
		case "Item4":
			// Item4 and Item6 likewise return to the Lake or Throne zoom while their item is
			// untaken.
			if(!gameManagerObj.item4GetFlg) {
				zoomStartClick(new string[]{"1", "Lake"});
			}
			break;
		case "Item6":
			if(!gameManagerObj.item6GetFlg) {
				zoomStartClick(new string[]{"1", "Throne"});
			}
			break;
		case "Throne":
			// Place zooms remove their own stage objects on close.
			if(goStone) {
				Destroy(goStone);
				goStone = null;
			}
			break;
		case "Lake":
			if(goBranch) {
				Destroy(goBranch);
				goBranch = null;
			}
			break;
		case "Bag":
			if(gameManagerObj.goGalleryItem) {
				Destroy(gameManagerObj.goGalleryItem);
				gameManagerObj.goGalleryItem = null;
			}
			break;
		}
		Resources.UnloadUnusedAssets();
	}

	//*==全画面非アクティブ式==*//
	private void zmObjAllNoneActive() {
		//共通ズーム処理呼び出し
		gameManagerObj.baseZmObjAllNoneActive();
		//## ステージ１用は下記追加

		if(goBranch) {
			Destroy(goBranch);
			goBranch = null;
		}
		if(goStone) {
			Destroy(goStone);
			goStone = null;
		}

		if(gameManagerObj.goGalleryItem) {
			Destroy(gameManagerObj.goGalleryItem);
			gameManagerObj.goGalleryItem = null;
		}
	}

	//*==雪玉クリック==*//
	private void snowClick() {
		//セリフ表示
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(0 , "Stg01");
	}

	//*==スノーマン生成処理==*//
	private void createSnowMan() {
		// Finished snowmen ignore further clicks.
		if(bSnowManCompFlg) {
			return;
		}
		// The head needs the small snowball to have been clicked (snowMassClick) and Item3 to be
		// selected, and it can be placed only once. Every placing branch follows the same order:
		// cost the icon, clear the choice flag, create the part, count a step, destroy the
		// inventory icon and its zoom object, then play the sound.
		if(!bHeadSetFlg && bSnowMassClickFlg && gameManagerObj.bItem3ChoiceFlg) {
			bHeadSetFlg = true;
			gameManagerObj.costItemIcon(gameManagerObj.item3IconObj, gameManagerObj.item3IconGbm);
			gameManagerObj.bItem3ChoiceFlg = false;
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManHead", typeof(GameObject));
			goSnowManHead = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
			gameManagerObj.ajustInstantiateObj(goSnowManHead, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
			iSnowManStep++;
			Destroy(gameManagerObj.item3IconObj);
			gameManagerObj.item3IconObj = null;
			Destroy(gameManagerObj.goZmItem3);
			gameManagerObj.goZmItem3 = null;
			Resources.UnloadUnusedAssets();
			AudioMng.instance.playSE("asItemGetSE");
		}
		else if(gameManagerObj.bItem4ChoiceFlg) {
			gameManagerObj.costItemIcon(gameManagerObj.item4IconObj, gameManagerObj.item4IconGbm);
			gameManagerObj.bItem4ChoiceFlg = false;
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManHand", typeof(GameObject));
			goSnowManHand = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
			gameManagerObj.ajustInstantiateObj(goSnowManHand, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
			iSnowManStep++;
			Destroy(gameManagerObj.item4IconObj);
			gameManagerObj.item4IconObj = null;
			Destroy(gameManagerObj.goZmItem4);
			gameManagerObj.goZmItem4 = null;
			Resources.UnloadUnusedAssets();
			bHandSetFlg = true;
			AudioMng.instance.playSE("asItemGetSE");
		}
		else if(bHeadSetFlg) {
			if(gameManagerObj.bItem1ChoiceFlg) {
				gameManagerObj.costItemIcon(gameManagerObj.item1IconObj, gameManagerObj.item1IconGbm);
				gameManagerObj.bItem1ChoiceFlg = false;
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManNose", typeof(GameObject));
				goSnowManNose = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goSnowManNose, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
				iSnowManStep++;
				Destroy(gameManagerObj.item1IconObj);
				gameManagerObj.item1IconObj = null;
				Destroy(gameManagerObj.goZmItem1);
				gameManagerObj.goZmItem1 = null;
				Resources.UnloadUnusedAssets();
				bCarrotSetFlg = true;
				AudioMng.instance.playSE("asItemGetSE");
			}
			else if(gameManagerObj.bItem2ChoiceFlg) {
				gameManagerObj.costItemIcon(gameManagerObj.item2IconObj, gameManagerObj.item2IconGbm);
				gameManagerObj.bItem2ChoiceFlg = false;
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManHat", typeof(GameObject));
				goSnowManHat = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goSnowManHat, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
				iSnowManStep++;
				Destroy(gameManagerObj.item2IconObj);
				gameManagerObj.item2IconObj = null;
				Destroy(gameManagerObj.goZmItem2);
				gameManagerObj.goZmItem2 = null;
				Resources.UnloadUnusedAssets();
				bHatSetFlg = true;
				AudioMng.instance.playSE("asItemGetSE");
			}
			else if(gameManagerObj.bItem5ChoiceFlg) {
				gameManagerObj.costItemIcon(gameManagerObj.item5IconObj, gameManagerObj.item5IconGbm);
				gameManagerObj.bItem5ChoiceFlg = false;
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManMuffler", typeof(GameObject));
				goSnowManMuffler = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goSnowManMuffler, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
				iSnowManStep++;
				Destroy(gameManagerObj.item5IconObj);
				gameManagerObj.item5IconObj = null;
				Destroy(gameManagerObj.goZmItem5);
				gameManagerObj.goZmItem5 = null;
				Resources.UnloadUnusedAssets();
				bMufflerSetFlg = true;
				AudioMng.instance.playSE("asItemGetSE");
			}
			else if(gameManagerObj.bItem6ChoiceFlg) {
				gameManagerObj.costItemIcon(gameManagerObj.item6IconObj, gameManagerObj.item6IconGbm);
				gameManagerObj.bItem6ChoiceFlg = false;
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManFace", typeof(GameObject));
				goSnowManFace = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
				gameManagerObj.ajustInstantiateObj(goSnowManFace, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
				uisSnowManFace  = (UISprite)goSnowManFace.GetComponent("UISprite");
				uisaSnowManFace = (UISpriteAnimation)goSnowManFace.GetComponent("UISpriteAnimation");
				// The manager's eye animation reference is pointed at the new face.
				gameManagerObj.uisaNicsEye = uisaSnowManFace;
				iSnowManStep++;
				Destroy(gameManagerObj.item6IconObj);
				gameManagerObj.item6IconObj = null;
				Destroy(gameManagerObj.goZmItem6);
				gameManagerObj.goZmItem6 = null;
				Resources.UnloadUnusedAssets();
				bFaceSetFlg = true;
				AudioMng.instance.playSE("asItemGetSE");
			}
		}
		else {
			//セリフ表示
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(1 , "Stg01");
		}
		// Six counted placements complete the build, for example head 1, arms 2, nose 3, hat 4,
		// muffler 5, face 6. Completion tints the header, sets bZoomFlg, locks movement and
		// disables the terrace collider. It also creates the white overlay that changeWhite fades.
		if(iSnowManStep >= 6 && !bSnowManCompFlg) {
			gameManagerObj.uisHeaderHomeButton.color = new Color(0.4F, 0.3F, 0.3F, 1F);
			gameManagerObj.uisHeaderHelpButton.color = new Color(0.4F, 0.3F, 0.3F, 1F);
			gameManagerObj.uisHeaderHintButton.color = new Color(0.4F, 0.3F, 0.3F, 1F);
			gameManagerObj.bZoomFlg = true;
			bSnowManCompFlg = true;
			bMoveOKFlg = false;		//動いて欲しくないので
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/White", typeof(GameObject));
			gameManagerObj.goWhite = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
			gameManagerObj.ajustInstantiateObj(gameManagerObj.goWhite, gameManagerObj.goUIPanel, new Vector3( 0F, 0F, 0F) );
			gameManagerObj.goTerraceCollider.SetActive(false);		//テラスのコライダーを消す

			// Started by name; the coroutine fades the goWhite created just above.
			StartCoroutine("changeWhite");
		}
	}

	//白飛び
	private IEnumerator changeWhite() {
		// Timeline: the light fades in over 0.7s and out over 0.7s, then the white covers the
		// screen during a 1.5s wait. While white, the parts become the finished snowman; the white
		// then fades over 1s. After 2.5s more it is destroyed and talk 4 starts, about 5.4s in
		// total.
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/Prticle_kirara", typeof(GameObject));
		goKiraKira = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
		gameManagerObj.ajustInstantiateObj(goKiraKira, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowMassLight", typeof(GameObject));
		goSnowMassLight = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
		gameManagerObj.ajustInstantiateObj(goSnowMassLight, gameManagerObj.goPanelView1, new Vector3( 0F, 0F, 0F) );

		AudioMng.instance.playSE("asShineSE");

		TweenAlpha.Begin (goSnowMassLight, 0.7f, 1f);
		yield return new WaitForSeconds(0.7f);
		TweenAlpha.Begin (goSnowMassLight, 0.7f, 0f);
		yield return new WaitForSeconds(0.7f);
		TweenAlpha.Begin (gameManagerObj.goWhite, 1f, 1f);
		yield return new WaitForSeconds(1.5f);
		// From here the manager's eye object is the placed face.
		gameManagerObj.goNicsEye = goSnowManFace;

		Destroy(goSnowMassLight);
		goSnowMassLight = null;
		Destroy(goKiraKira);
		goKiraKira = null;
		//*--瞬き演出--*//
		uisSnowManFace.spriteName = "stg1_bg5_SnowEye1";
		uisaSnowManFace.enabled = true;

		//*--蓋がとれる演出--*//
		uisSnowMass.spriteName = "stg1_bg5_SnowMan";
		// Every separate part except the face is removed, since the snow mass sprite now shows the
		// whole snowman.
		Destroy(goSnowManHand);
		goSnowManHand = null;
		Destroy(goSnowManMuffler);
		goSnowManMuffler = null;
		Destroy(goSnowManHat);
		goSnowManHat = null;
		Destroy(goSnowManNose);
		goSnowManNose = null;
		Destroy(goSnowManHead);
		goSnowManHead = null;
		Resources.UnloadUnusedAssets();
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManHandRight", typeof(GameObject));
		goSnowManHandRight = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
		gameManagerObj.ajustInstantiateObj(goSnowManHandRight, gameManagerObj.goPanelView1, new Vector3( -296F, -249F, 0F) );
		uisSnowManHandRight = (UISprite)goSnowManHandRight.GetComponent("UISprite");
		trSnowManHandRight = (TweenRotation)goSnowManHandRight.GetComponent("TweenRotation");
		//*--左腕出現演出--*//
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManHandLeft", typeof(GameObject));
		goSnowManHandLeft = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
		gameManagerObj.ajustInstantiateObj(goSnowManHandLeft, gameManagerObj.goPanelView1, new Vector3( -106F, -248F, 0F) );
		uisSnowManHandLeft = (UISprite)goSnowManHandLeft.GetComponent("UISprite");
		trSnowManHandLeft = (TweenRotation)goSnowManHandLeft.GetComponent("TweenRotation");
		//*--蓋がとれる演出--*//
		TweenAlpha.Begin (gameManagerObj.goWhite, 1f, 0f);
		yield return new WaitForSeconds(1.5f);
		// The two waits give 2.5s after the fade-out starts, so the 1s fade is over before goWhite
		// is destroyed.
		yield return new WaitForSeconds(1.0F);
		Destroy(gameManagerObj.goWhite);
		gameManagerObj.goWhite = null;
		gameManagerObj.GCtalkingframemanager.StartTalking(4);
	}

	//*==小雪玉クリック==*//
	private void snowMassClick() {
		// Runs once; bSnowMassClickFlg is never cleared.
		if(bSnowMassClickFlg) {
			return;
		}
		//アイテム取得ＳＥ再生
		AudioMng.instance.playSE("asItemGetSE");
		//雪玉セット
		newAtlasItem3 = (UIAtlas)newAtlasItem3Prefab.GetComponent("UIAtlas");
		gameManagerObj.uisZmItem3Img.atlas = newAtlasItem3;
		gameManagerObj.uisZmItem3Img.spriteName = "item_stg1_SnowHead2";
		gameManagerObj.uisItem3Icon.spriteName = "Iconitem_stg1_SnowHead2";
		bSnowMassClickFlg = true;
		//セリフ表示
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(3 , "Item");
		// The footer is pointed at zoomEndClick for Item3, with the zoom number taken from the
		// Item3 icon button.
		gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
		gameManagerObj.gbmSerifFotter.strArgument  = "Item3";
		gameManagerObj.gbmSerifFotter.intArgument  = gameManagerObj.item3IconGbm.intArgument;
	}

	/// <summary>
	/// かばんのクリック時の処理
	/// <para>かばんをクリックし、ギャラリーを表示する。</para>
	/// </summary>
	private void bagClick(string actType) {
		// bagClick, windowClick, poleClick, devilShelfClick, queenShelfClick and angelShelfClick
		// each ignore clicks while movement is locked, which holds from snowman completion on.
		if(!bMoveOKFlg) {
			return;
		}
		//--汎用処理--//
		gameManagerObj.baseBagClick(actType);
	}

	/// <summary>
	/// よるのまどクリック時の処理
	/// <para>ギミックのよるのまどのクリック時の処理を行う。</para>
	/// </summary>
	private void windowClick() {
		if(!bMoveOKFlg) {
			return;
		}
		//--汎用処理--//
		gameManagerObj.baseWindowClick();
	}

	/// <summary>
	/// おおぼしクリック時の処理
	/// </summary>
	private void poleClick(string actType) {
		if(!bMoveOKFlg) {
			return;
		}
		//--汎用処理--//
		gameManagerObj.basePoleClick(actType);
	}

	/// <summary>
	/// あくまだなクリック時の処理
	/// </summary>
	private void devilShelfClick(string actType) {
		if(!bMoveOKFlg) {
			return;
		}
		//--汎用処理--//
		gameManagerObj.baseDevilShelfClick(actType);
	}

	/// <summary>
	/// えんじぇだなクリック時の処理
	/// </summary>
	private void queenShelfClick(string actType) {
		if(!bMoveOKFlg) {
			return;
		}
		//--汎用処理--//
		gameManagerObj.baseQueenShelfClick(actType);
	}

	/// <summary>
	/// かみさまだなクリック時の処理
	/// </summary>
	private void angelShelfClick(string actType) {
		if(!bMoveOKFlg) {
			return;
		}
		//--汎用処理--//
		gameManagerObj.baseAngelShelfClick(actType);
		//--にんじん出現--//
		if(actType == "Close") {
			Destroy(goCarrot);
			goCarrot = null;
		}
		else if(actType == "Open" && !gameManagerObj.item1GetFlg) {
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/Carrot", typeof(GameObject));
			goCarrot = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation); 
			gameManagerObj.ajustInstantiateObj(goCarrot, gameManagerObj.goZmAngelUnder, new Vector3( 0F, 0F, 0F) );
		}
	}

	/// <summary>
	/// ドアクリック時の処理
	/// <list type="bullet">
	/// 	<item>入口クリック時の処理２</item>
	/// </list>
	/// </summary>
	private void view6DoorClick()
	{
		// These two handlers check bSnowManCompFlg instead of bMoveOKFlg; after completion both
		// flags block.
		if(bSnowManCompFlg) {
			return;
		}
		gameManagerObj.baseView6DoorClick();
	}

	/// <summary>
	/// 左端ずのカーテンクリック時の処理
	/// </summary>
	private void curtainClick() {
		if(bSnowManCompFlg) {
			return;
		}
		gameManagerObj.baseCurtainClick();
	}

	/// <summary>
	/// ビュー７遷移ボタンクリック時の処理
	/// </summary>
	private void view7Click()
	{
		// view7Click, lakeClick and crystalClick have no guard and pass straight to the base
		// handlers.
		gameManagerObj.baseView7Click();
	}

	/// <summary>
	/// 湖クリック時の処理
	/// </summary>
	private void lakeClick() {
		gameManagerObj.baseLakeClick();
	}

	/// <summary>
	/// クリスタルクリック時の処理
	/// </summary>
	private void crystalClick() {
		gameManagerObj.baseCrystalClick();
	}
	/// <summary>ステージクリア用処理
	/// </summary>
	private void SnowManClick(){
		// The clear flag is set before talk 15 starts, so a click during the talk or after
		// clearing returns at once and the clear runs a single time.
		if (gameManagerObj.GCtalkingframemanager.SetGetTalkFlg || gameManagerObj.bStageClearFlg) {
			//会話中またはクリア処理済みなら終了
			return;
		}else{
			//クリア処理済みにする
			gameManagerObj.bStageClearFlg = true;
		}

		gameManagerObj.GCtalkingframemanager.StartTalking(15);
	}
}
