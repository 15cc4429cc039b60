/*
 * Runs stage 9 of the escape scene as a thin layer over GameManager, which holds the shared view,
 * zoom, inventory and lock state that this class reads and writes. Most handlers are private and
 * have no caller here; the button components are given method names such as zoomEndClick to call,
 * so taps reach them by name. Each handler usually calls the matching GameManager base method
 * first, then adds or removes this stage's own prefabs. A footer move builds the target view's
 * objects and clears its two neighbours' objects. Opening a zoom first clears every stage zoom
 * object, and closing an item zoom while the item is still untaken puts it back where it was.
 * Progress runs from collecting items, to pressing three blocks into holes that unlock the queen
 * shelf, to a three-round colour-order puzzle on the crystal, to using the crystal at the View6
 * door to clear the stage.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Needs a GameManager on the same GameObject: Awake fetches it with GetComponent and calls into it
/// at once, so a missing component fails on the first frame.
/// </summary>
public class Stage9 : MonoBehaviour {
	
	// オブジェクト設定
	private	GameObject goIcePick;									// Bag用 IcePick GameObject
	
	// 変数宣言
	protected GameObject masterObj;						// ゲームシーンの親オブジェクト
	/// <summary>
	/// Nearly every handler goes through this reference. The item-got flags, item-choice flags,
	/// lock flags, panels, talk manager and the last loaded prefab all live on the manager, not in
	/// this class.
	/// </summary>
	protected GameManager gameManagerObj;				// ゲームマネージャースクリプト
	
	// GameManagerスクリプトで処理しない独自オブジェクトの追加
	// View1 / View2 / Bag / Door / Window / Pole / ZmLakecut
	private GameObject goSnowBlockC;						// View1 雪の塊C
	/// <summary>
	/// Rebuilt from its prefab each time View2 is entered and destroyed when View1 or View3 is
	/// entered. Its look is therefore derived again from iBlockETapCount on each entry.
	/// </summary>
	private GameObject goSnowBlockE;						// View2 雪の塊E
	/// <summary>
	/// Sprite of the block last built on entering View2. zoomEndClick writes the tap state back
	/// through it when the pole zoom closes.
	/// </summary>
	private UISprite uisSnowBlockE;
	/// <summary>
	/// Exists only while the pole zoom is open. blockEclick changes its sprite as the ice pick is
	/// used on it.
	/// </summary>
	private GameObject goSnowBlockEZm;						// View2 雪の塊E (ズーム)
	private UISprite uisSnowBlockEZm;
	private GameObject goSnowBlockI;						// View3 雪の塊I
	private GameObject goSnowBlockN;						// View1 雪の塊N
	private GameObject goSnowBlockNZm;						// ZmQueenUnder 雪の塊N (ズーム)
	/// <summary>
	/// Sits in the devil shelf. It is created when that shelf opens or when the Item6 zoom closes
	/// without the item, and destroyed when the shelf closes or any zoom starts.
	/// </summary>
	private GameObject goSnowBlockO;						// View1 雪の塊O
	private GameObject goSnowBlockOZm;						// ZmDevilUnder 雪の塊O (ズーム)

	// View3
	private GameObject goAngelHole;							// 天使の穴
	/// <summary>
	/// Each base hole and its sprite are created on entering View3 and destroyed on entering View2
	/// or View4. Its sprite is switched to the filled image when the matching set flag is already
	/// true, so the hole keeps its state across visits.
	/// </summary>
	private UISprite uisAngelHole;
	/// <summary>
	/// Zoom copies of the holes are made by the AngelTop, DevilTop and QueenTop zooms and destroyed
	/// by their zoomEndClick cases or by zmObjAllNoneActive. The hole click handlers change their
	/// sprites directly.
	/// </summary>
	private GameObject goZmAngelHole;						// 天使の穴 (ズーム)
	private UISprite uisZmAngelHole;
	private GameObject goDevilHole;							// 悪魔の穴
	private UISprite uisDevilHole;
	private GameObject goZmDevilHole;						// 悪魔の穴 (ズーム)
	private UISprite uisZmDevilHole;
	private GameObject goQueenHole;							// 女王の穴
	private UISprite uisQueenHole;
	private GameObject goZmQueenHole;						// 女王の穴 (ズーム)
	private UISprite uisZmQueenHole;
	/// <summary>
	/// Sparkle under the queen shelf. openQueenShelf fades it in and then out. Later entries to
	/// View3 rebuild it at full alpha once the queen lock is off.
	/// </summary>
	private GameObject goQueenShine;						// 女王の棚キラキラ
	/// <summary>
	/// Each flag turns true once, when its block is pressed into its hole, and no code in this
	/// class sets it back. When the third one turns true, the hole click that set it starts
	/// openQueenShelf.
	/// </summary>
	private bool bAngelHoleSetFlg;							// 天使ロック解除フラグ
	private bool bDevilHoleSetFlg;							// 悪魔ロック解除フラグ
	private bool bQueenHoleSetFlg;							// 女王ロック解除フラグ

	// View7
	public GameObject goCrystal;						// 雪の結晶
	/// <summary>
	/// The four colour buttons are spawned hidden for each Crystal zoom before the crack, and
	/// crystalShineInOrder flashes them one at a time. They are destroyed when any zoom opens, when
	/// the Crystal zoom closes, and at the end of the crack.
	/// </summary>
	private GameObject goCrystalBlue;						// 雪の結晶(青)
	private GameObject goCrystalGreen;						// 雪の結晶(緑)
	private GameObject goCrystalRed;						// 雪の結晶(赤)
	private GameObject goCrystalYellow;						// 雪の結晶(黄)
	private UISprite uisCrystalBlue;
	private UISprite uisCrystalGreen;
	private UISprite uisCrystalRed;
	private UISprite uisCrystalYellow;
	/// <summary>
	/// Cracked crystal image on the zoom panel. crackCrystal creates it the first time; later
	/// Crystal zooms recreate or reactivate it at its final Break3 frame.
	/// </summary>
	private GameObject goCrackCrystal;						// カットイン ズーム画面 ひび割れた雪の結晶
	private UISprite uisCrackCrystal;
	/// <summary>
	/// Set only by crackCrystal. Once it is true, the Crystal zoom skips the colour puzzle and
	/// shows the cracked crystal, plus block C while item 2 is still untaken.
	/// </summary>
	private bool bCrystalBreakFlg;							// 雪の結晶破壊フラグ
	/// <summary>
	/// Current round of the colour puzzle. Rounds 0, 1 and 2 choose which order is shown and
	/// checked; 3 means all rounds are solved and starts the crack. A wrong tap sets it back to 0
	/// through zoomEndClick.
	/// </summary>
	private int iCrystalTapStep;							// 雪の結晶操作段階用変数(時限的に)
	/// <summary>
	/// Digits tapped so far in the current round, one character per tap. It equals the round's
	/// answer only when the whole round has been entered right. It is cleared on success and on any
	/// reset.
	/// </summary>
	private string strTap;									// 画面を叩いて入力された文字を代入する変数
	/// <summary>
	/// Index of the next expected digit, and also the spriteArr slot that ChangeOnOffSprite lights.
	/// It moves on only after that 0.6 s flash ends, and it is zeroed at the start of each show.
	/// </summary>
	private int iCrystalTapCount;							// タップ用カウンタ
	/// <summary>
	/// Gate for colorCrystalClick. It is false before the first show, during a show and during each
	/// feedback flash. It is true only while the player may enter the next digit.
	/// </summary>
	private bool bCrystalTapOKFlg;							// 雪の結晶タップ解除関数
	
	// ズーム画面用
	private GameObject goZmLockOnAngel;						// 天使の鍵 ズーム 棚下 キーホールカバー付
	// Item1 / Item2 / Item3 / Item4 / Item5 / Item6 / Item7 / Pole / Crystal / DevilTop / QueenTop / AngelTop / AngelUnder
	private bool bItem1ZoomFlg;								// Item1 ズームフラグ
	/// <summary>
	/// Like bItem1ZoomFlg, cleared in zoomEndClick and tested in itemChoiceOn.
	/// </summary>
	private bool bItem2ZoomFlg;								// Item2 ズームフラグ
	/// <summary>
	/// Counts ice-pick taps on block E and is kept for the whole stage. At 1 or more the block
	/// shows its dimpled sprite; at 2 or more, with item 3 taken, it shows gold.
	/// </summary>
	private int iBlockETapCount;							// BlockEズーム用カウント

	// BlockEカウンタ用配列
	private string[] zoomArr;
	
	//本文用変数
	private string strCrystalTap1st = "22314"; // 色タッチ手順1段階目
	/// <summary>
	/// Each answer holds one digit per tap. Its length matches the number of flashes
	/// crystalShineInOrder plays for that round: 5, 6 and 7. colorCrystalClick takes the digit to
	/// compare from these strings by position.
	/// </summary>
	private string strCrystalTap2nd = "421132"; // 色タッチ手順2段階目
	private string strCrystalTap3rd = "1342413"; // 色タッチ手順3段階目
	/// <summary>
	/// Cleared for the whole of openQueenShelf, so footer view changes are ignored while the shelf
	/// unlock plays; set back at its end.
	/// </summary>
	private bool bMoveOKFlg = true; // フッター操作OKフラグ
	private string strLockWordLeft = "7549"; // 棚・右（ズームあり）
	/// <summary>
	/// Passed to the base lock handler and compared in inputLockRightPanel with the four right-lock
	/// digits joined into one string.
	/// </summary>
	private string strLockWordRight = "0203"; // 棚・左（ズームあり）

	private int[]	puzzleNumArr;							// パズル判定用
	/// <summary>
	/// Holds the colour sprites in the order they were flashed, so slot i is the button that
	/// ChangeOnOffSprite lights when the i-th tap of the round is right. It has 7 slots for the
	/// longest round and is rebuilt at each show.
	/// </summary>
	private UISprite[] spriteArr;							// UISpriteコンポーネントを入れ込む為の配列
	/// <summary>
	/// Expected digit for the current tap, cut from correctString at iCrystalTapCount.
	/// </summary>
	private string	correctNo;								// 正解文字 : 一時的に代入する変数
	/// <summary>
	/// Answer string for the current round, chosen from the three orders by iCrystalTapStep.
	/// </summary>
	private string	correctString;							// 正解文字 : 一時的に代入する変数
	/// <summary>
	/// Each flash stays on for this time and then off for the same time, so one flash takes 1 s.
	/// Round 0, for example, lasts the 0.5 s lead-in plus 5 s of flashes.
	/// </summary>
	private float	fIntervalTime = 0.5f; // インターバルタイム
	/// <summary>
	/// Delay before a show starts. It begins at 0.5 s, and colorCrystalClick sets it to 1 s after a
	/// solved round. That leaves time for the 0.6 s ChangeOnOffSprite flash to finish before the
	/// new show zeroes the tap index and replaces spriteArr. No code in this class sets it back to
	/// 0.5 s.
	/// </summary>
	private float	fFirsrIntervalTime = 0.5f; // ファーストインターバルタイム

	/// <summary>
	/// Runs the manager's base setup first, then records stage 9 both in the static GameinfoScript
	/// field and on the manager.
	/// </summary>
	void Awake () {
		masterObj = transform.root.gameObject; // ゲームシーンの親オブジェクト
		gameManagerObj = gameObject.GetComponent<GameManager>(); // 本文処理スクリプト
		gameManagerObj.baseAwake(); // GameManagerスクリプトの初期処理
		
		// GameInfoOverScript 参照情報 ステージ番号
		GameinfoScript.challengeStageNum = 9; // 現在のチャレンジ中のステージ番号を代入する
		gameManagerObj.iChalengeStage = 9; // 現在のチャレンジ中のステージ番号を代入する
	}

	/// <summary>
	/// Unity runs Start after every Awake, so gameManagerObj is set by now. baseStart runs first,
	/// and the stage values below are written after it.
	/// </summary>
	void Start () {
		gameManagerObj.baseStart(); // GameManagerスクリプトの共通初期処理

		// Hint
		gameManagerObj.iHintMaxPage = 2; // ヒントのページ数
		// Hints for this stage are two pages starting at index 22 of the hint data.
		gameManagerObj.iHintStartIndex = 22; // ヒントのスタート位置


		// View1からスタートするステージの追加初期化

		// キー操作 左下パネル 座標初期化用
		gameManagerObj.keyFlg = true;
		
		// Panel/UIPanelの子オブジェクトを取得する
		gameManagerObj.goPanelView1 = gameManagerObj.goUIPanel.transform.FindChild("View1").gameObject; // View1
		
		// View1
		gameManagerObj.goBag = gameManagerObj.goPanelView1.transform.FindChild("Bag").gameObject; // 袋
		gameManagerObj.goDoor = gameManagerObj.goPanelView1.transform.FindChild("Door").gameObject; // ドア

		// Stage固有変数/フラグ
		gameManagerObj.bView2PoleLockFlg = true; // View2 ロック付き棒ロックフラグ
		gameManagerObj.bLockOnAngelLockFlg = true; // View3 右棚 ロックフラグ
		gameManagerObj.bLockOnQueenLockFlg = true; // View7 左棚 ロックフラグ

		// GameInfoOverScript 参照情報 エンドフラグ
		GameinfoScript.bBadEndFlg = false; // 32ラスト用
		GameinfoScript.bNomalEnd1Flg = false; // 1ステージ〜51ステージ用
		GameinfoScript.bNomalEnd2Flg = false; // リアクション専用
		GameinfoScript.bTrueEndFlg = false; // 51ステージ用
	}
	
	// Update is called once per frame
	void Update () {
	}
		
	//*** 独自処理 ************************************
	//***************************************
	/*** 1.View切り替え処理 ***/
	//***************************************
	// Footerの「戻る」「進む」ボタンタップで呼ばれる処理
	private void footerViewChangeClick (int paramViewNumber) {
		// Footer view change. It returns at once while bMoveOKFlg is false. Otherwise the manager
		// switches the view first. Then the branch for the target view builds that view's stage
		// objects and clears those of its two neighbours in the 1–7 cycle: View1 clears 2 and 7,
		// and View7 clears 6 and 1.
		if(!bMoveOKFlg) {return;} // フッター操作OKフラグが立っていなければ処理を続けない
		gameManagerObj.baseFooterViewChangeClick(paramViewNumber); // GameManagerスクリプトのFooterView切り替え初期処理

		//*** 1Viewから移動した場合に持っていかない Objectの初期化 ************************************
		if (paramViewNumber == 1) {
			// Block E belongs to View2 and block N to View7, the two neighbours of View1.
			if (goSnowBlockE) {Destroy(goSnowBlockE); goSnowBlockE = null;} // ステージ独自処理 雪の塊（E）
			if (goSnowBlockN) {Destroy(goSnowBlockN);  goSnowBlockN = null;} // ステージ独自処理 雪の塊（N）

			gameManagerObj.view2CommonObjDestroy(); // Gamemanager.Viewごとの共通オブジェクトを削除する → View2
			gameManagerObj.view7CommonObjDestroy(); // Gamemanager.Viewごとの共通オブジェクトを削除する → View7
			
			// GameObjectMouseButtionScript.cs ＋ TweenAlpha.cs なので
			gameManagerObj.gbmBg.functionName = "zoomText"; // 移動アイテムがある場合inactiveにしておく
		}

		if (paramViewNumber == 2) {
			// The angel lock is created on entering View3. Going to View2 therefore removes it,
			// along with the three View3 holes and the sparkle.
			if (gameManagerObj.goRightLock) {Destroy(gameManagerObj.goRightLock);  gameManagerObj.goRightLock = null;} // 共通部品 View2の右ロック

			if (goAngelHole) {Destroy(goAngelHole);  goAngelHole = null;} // ステージ独自処理 天使の穴
			if (goDevilHole) {Destroy(goDevilHole);  goDevilHole = null;} // ステージ独自処理 悪魔の穴
			if (goQueenHole) {Destroy(goQueenHole);  goQueenHole = null;} // ステージ独自処理 女王の穴
			if (goQueenShine) {Destroy(goQueenShine);  goQueenShine = null;} // ステージ独自処理 キラキラ

			// (ステージ独自処理 雪の塊(E))
			//------------------------------------------------
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/SnowBlockE", typeof(GameObject)); // PrefabをLoadする
			// Every stage object is placed this way: instantiated at this component's transform,
			// then handed to ajustInstantiateObj with a parent panel and a zero offset. Base-view
			// objects go under goPanelView1 and zoom objects under goPanelZoom.
			goSnowBlockE = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
			gameManagerObj.ajustInstantiateObj (goSnowBlockE, gameManagerObj.goPanelView1, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
			// Restore example. A count of 1 shows BlockE1. A count of 2 with item 3 taken shows
			// BlockE3. A count of 2 without item 3 fails the first test and falls through to
			// BlockE1. A count of 0 keeps the prefab's own sprite.
			uisSnowBlockE = (UISprite)goSnowBlockE.GetComponent ("UISprite"); // UISpriteコンポーネントを入れ込む
			
			// ズーム画面からフッターで移動した場合、BlockEにタップ情報が残っているかをチェックする
			if (iBlockETapCount >= 2 && gameManagerObj.item3GetFlg) {uisSnowBlockE.spriteName = "stg9_bg2_BlockE3";} // ゴールド
			else if (iBlockETapCount >= 1) {uisSnowBlockE.spriteName = "stg9_bg2_BlockE1";} // ポッチが付いた状態
			//------------------------------------------------

			gameManagerObj.view1CommonObjDestroy(); // Gamemanager.Viewごとの共通オブジェクトを削除する → View1
			gameManagerObj.view3CommonObjDestroy(); // Gamemanager.Viewごとの共通オブジェクトを削除する → View3
			
			// GameObjectMouseButtionScript.cs ＋ TweenAlpha.cs なので
			gameManagerObj.gbmBg.functionName = ""; // 移動アイテムがある場合inactiveにしておく
		}

		if (paramViewNumber == 3) {
			if (goSnowBlockE) {Destroy(goSnowBlockE); goSnowBlockE = null;} // ステージ独自処理 雪の塊（E）

			//*** 共通部品 View3の右ロック ************************************
			//------------------------------------------------
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View3/AngelLock", typeof(GameObject)); // PrefabをLoadする
			gameManagerObj.goRightLock = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
			gameManagerObj.ajustInstantiateObj (gameManagerObj.goRightLock, gameManagerObj.goPanelView1, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
			//------------------------------------------------
			
			//*** ステージ独自処理 天使の穴 ************************************
			//------------------------------------------------
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/AngelHole", typeof(GameObject)); // PrefabをLoadする
			goAngelHole = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
			gameManagerObj.ajustInstantiateObj (goAngelHole, gameManagerObj.goPanelView1, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
			// Each hole gets its sprite component and, when its set flag is already true, the
			// filled sprite. The three holes follow the same steps with their own prefab, flag and
			// sprite name.
			uisAngelHole = (UISprite)goAngelHole.GetComponent ("UISprite"); // UISpriteコンポーネントを入れ込む
			
			// ズーム画面からフッターで移動した場合、ブロックEがセットされているかチェックする
			if (bAngelHoleSetFlg) {uisAngelHole.spriteName = "stg9_bg3Engel_HoleBlockE";} // ブロックE（天使の穴）
			//------------------------------------------------
			
			//*** ステージ独自処理 悪魔の穴 ************************************
			//------------------------------------------------
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/DevilHole", typeof(GameObject)); // PrefabをLoadする
			goDevilHole = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
			gameManagerObj.ajustInstantiateObj (goDevilHole, gameManagerObj.goPanelView1, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
			uisDevilHole = (UISprite)goDevilHole.GetComponent ("UISprite"); // UISpriteコンポーネントを入れ込む
			
			// ズーム画面からフッターで移動した場合、ブロックCがセットされているかチェックする
			if (bDevilHoleSetFlg) {uisDevilHole.spriteName = "stg9_bg3Devil_HoleBlockC";} // ブロックC（悪魔の穴）
			//------------------------------------------------
			
			//*** ステージ独自処理 女王の穴 ************************************
			//------------------------------------------------
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/QueenHole", typeof(GameObject)); // PrefabをLoadする
			goQueenHole = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
			gameManagerObj.ajustInstantiateObj (goQueenHole, gameManagerObj.goPanelView1, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
			uisQueenHole = (UISprite)goQueenHole.GetComponent ("UISprite"); // UISpriteコンポーネントを入れ込む
			
			// ズーム画面からフッターで移動した場合、ブロックIがセットされているかチェックする
			if (bQueenHoleSetFlg) {uisQueenHole.spriteName = "stg9_bg3Queen_HoleBlockI";} // ブロックI（女王の穴）
			//------------------------------------------------
			
			gameManagerObj.view2CommonObjDestroy(); // Gamemanager.Viewごとの共通オブジェクトを削除する → View2
			// View3's neighbours are View2 and View4.
			gameManagerObj.view4CommonObjDestroy(); // Gamemanager.Viewごとの共通オブジェクトを削除する → View4
			
			// GameObjectMouseButtionScript.cs ＋ TweenAlpha.cs なので
			gameManagerObj.gbmBg.functionName = ""; // 移動アイテムがある場合inactiveにしておく

			// 女王の棚キラキラ表示(ロック解除済みの場合)
			if (gameManagerObj.bLockOnQueenLockFlg == false && !goQueenShine) {
				//------------------------------------------------
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/QueenUnderShine", typeof(GameObject)); // PrefabをLoadする
				goQueenShine = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
				gameManagerObj.ajustInstantiateObj (goQueenShine, gameManagerObj.goPanelView1, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
				
				// Built only when the queen lock is already off and no sparkle exists. A 0.001 s
				// tween to alpha 1 makes it visible at once, instead of repeating the fade from
				// openQueenShelf.
				TweenAlpha.Begin (goQueenShine, 0.001f, 1);
				//------------------------------------------------
			}
		}

		if (paramViewNumber == 4) {
			// Entering View4 from View3 clears the angel lock, the three base holes and the
			// sparkle, which are all built by the View3 branch.
			if (gameManagerObj.goRightLock) {Destroy(gameManagerObj.goRightLock);  gameManagerObj.goRightLock = null;} // 共通部品 View2の右ロック
			

			//*** ステージ独自処理 天使の穴 ************************************
			//------------------------------------------------
			if (goAngelHole) {Destroy(goAngelHole);  goAngelHole = null;} // ステージ独自処理 天使の穴
			//------------------------------------------------
			
			//*** ステージ独自処理 悪魔の穴 ************************************
			//------------------------------------------------
			if (goDevilHole) {Destroy(goDevilHole);  goDevilHole = null;} // ステージ独自処理 悪魔の穴
			//------------------------------------------------
			
			//*** ステージ独自処理 女王の穴 ************************************
			//------------------------------------------------
			if (goQueenHole) {Destroy(goQueenHole);  goQueenHole = null;} // ステージ独自処理 女王の穴
			//------------------------------------------------
			
			//*** ステージ独自処理 キラキラ ************************************
			//------------------------------------------------
			if (goQueenShine) {Destroy(goQueenShine);  goQueenShine = null;} // ステージ独自処理 キラキラ
			//------------------------------------------------
			
			gameManagerObj.view3CommonObjDestroy(); // Gamemanager.Viewごとの右ロックを削除する → View3
			gameManagerObj.view5CommonObjDestroy(); // Gamemanager.Viewごとの共通オブジェクトを削除する → View5
			
			// GameObjectMouseButtionScript.cs ＋ TweenAlpha.cs なので
			gameManagerObj.gbmBg.functionName = ""; // 移動アイテムがある場合inactiveにしておく//
		}

		if (paramViewNumber == 5) {
			// View5 has no stage objects of its own; only the common objects of View4 and View6
			// are cleared.
			gameManagerObj.view4CommonObjDestroy(); // Gamemanager.Viewごとの共通オブジェクトを削除する → View4
			gameManagerObj.view6CommonObjDestroy(); // Gamemanager.Viewごとの共通オブジェクトを削除する → View6
			
			// GameObjectMouseButtionScript.cs ＋ TweenAlpha.cs なので
			gameManagerObj.gbmBg.functionName = ""; // 移動アイテムがある場合inactiveにしておく
		}

		if (paramViewNumber == 6) {
			// Block N belongs to View7, a neighbour of View6, so it is removed here.
			if (goSnowBlockN) {Destroy(goSnowBlockN);  goSnowBlockN = null;} // ステージ独自処理 雪の塊（N）
			
			gameManagerObj.view5CommonObjDestroy(); // Gamemanager.Viewごとの共通オブジェクトを削除する → View5
			gameManagerObj.view7CommonObjDestroy(); // Gamemanager.Viewごとの共通オブジェクトを削除する → View7
			
			// GameObjectMouseButtionScript.cs ＋ TweenAlpha.cs なので
			gameManagerObj.gbmBg.functionName = ""; // 移動アイテムがある場合inactiveにしておく
		}
		
		// ステージ独自処理 雪の塊(N)
		if (paramViewNumber == 7) {
			// Block N is spawned only while item 4 has not been taken; once it is taken, View7 is
			// entered without it.
			if (gameManagerObj.item4GetFlg == false) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/SnowBlockN", typeof(GameObject)); // PrefabをLoadする
				goSnowBlockN = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
				gameManagerObj.ajustInstantiateObj (goSnowBlockN, gameManagerObj.goPanelView1, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
			}

			// View7 wraps round to View1 as its other neighbour.
			gameManagerObj.view1CommonObjDestroy(); // Gamemanager.Viewごとの共通オブジェクトを削除する → View1
			gameManagerObj.view6CommonObjDestroy(); // Gamemanager.Viewごとの共通オブジェクトを削除する → View6
			
			// GameObjectMouseButtionScript.cs ＋ TweenAlpha.cs なので
			gameManagerObj.gbmBg.functionName = "";	// 移動アイテムがある場合inactiveにしておく
		}
		// Unloads assets that are no longer referenced, such as prefabs whose instances were just
		// destroyed. It runs on each footer change that gets past the bMoveOKFlg check, even for a
		// view number no branch handles.
		Resources.UnloadUnusedAssets(); // Asset GCメモリ解放		
	}
	
	//***************************************
	/*** 2.View移動処理 ***/
	//***************************************
	// Footerの「扉のボタン」タップで呼ばれる処理
	private void doorClick () {
		// The door button is handled entirely by the manager; this stage adds nothing to it.
		gameManagerObj.baseDoorClick(); // GameManagerスクリプトのドアのボタン 初期処理	
	}
	
	//***************************************
	/*** 3.アイテム関連 ***/
	//***************************************
	//＜アイテム取得に関する処理＞
	// アイテムが画面内にある場合のタップで呼ばれる処理
	// Item1 / Item2 / Item3 / Item4 / Item5 / Item6 / Item7 / Pole / Crystal / DevilTop / QueenTop / AngelTop / AngelUnder
	
	//***********************
	/*** View1 ***/
	//***********************
	private void itemGet (string itemType) { //　▼アイテムゲット処理　引数：itemType アイテムID
		// Item pickup. The switch returns early if the item is already held. Otherwise it picks
		// the item's inventory icon sprite and removes the scene objects the item came from.
		// baseItemGet then gets the item ID and icon name. Most items then reopen the zoom they
		// were picked up in, with its drawer or bag shown open.
		switch (itemType) {
		case "Item1": // 雪の塊I
			// A repeat tap on an item already held ends here, before the icon name, the base
			// pickup, the zoom or the sound.
			if (gameManagerObj.item1GetFlg) {return;} // 既にアイテムを取得したことがある場合、これ以上処理を続けない
			gameManagerObj.iconSpriteName = "Iconitem_stg9_BlockI"; // アイコン用 スプライト名
			break;
		case "Item2": // 雪の塊C
			if (gameManagerObj.item2GetFlg) {return;} // 既にアイテムを取得したことがある場合、これ以上処理を続けない
			gameManagerObj.iconSpriteName = "Iconitem_stg9_BlockC"; // アイコン用 スプライト名

			//*** ステージ独自処理 雪の塊C　＆　ひび割れ結晶のオブジェクトを削除する處 ************************************
			//------------------------------------------------
			if (goSnowBlockC) {Destroy(goSnowBlockC);  goSnowBlockC = null;} // ステージ独自処理 雪の塊
			// Taking block C also removes the cracked crystal; the Crystal zoom reopened below
			// rebuilds it at its Break3 frame.
			if (goCrackCrystal) {Destroy(goCrackCrystal);  goCrackCrystal = null;} // ステージ独自処理 ひび割れ結晶
			//------------------------------------------------
			break;
		case "Item3": // 雪の塊E
			if (gameManagerObj.item3GetFlg) {return;} // 既にアイテムを取得したことがある場合、これ以上処理を続けない
			gameManagerObj.iconSpriteName = "Iconitem_stg9_BlockE"; // アイコン用 スプライト名
			break;
		case "Item4": // 雪の塊N
			if (gameManagerObj.item4GetFlg) {return;} // 既にアイテムを取得したことがある場合、これ以上処理を続けない
			gameManagerObj.iconSpriteName = "Iconitem_stg9_BlockN"; // アイコン用 スプライト名
			break;
		case "Item5": // つるはし
			if (gameManagerObj.item5GetFlg) {return;} // 既にアイテムを取得したことがある場合、これ以上処理を続けない
			gameManagerObj.iconSpriteName = "Iconitem_IcePic"; // アイコン用 スプライト名
			break;
		case "Item6": // 雪の塊O
			if (gameManagerObj.item6GetFlg) {return;} // 既にアイテムを取得したことがある場合、これ以上処理を続けない
			gameManagerObj.iconSpriteName = "Iconitem_stg9_BlockO"; // アイコン用 スプライト名

			//*** ステージ独自処理 雪の塊Nのオブジェクトを削除する ************************************
			//------------------------------------------------
			if (goSnowBlockN) {Destroy(goSnowBlockN);  goSnowBlockN = null;} // ステージ独自処理 雪の塊N
			//------------------------------------------------
			break;
		case "Item7": // 雪の結晶
			if (gameManagerObj.item7GetFlg) {return;} // 既にアイテムを取得したことがある場合、これ以上処理を続けない
			gameManagerObj.iconSpriteName = "Iconitem_stg9_SnowCrystalBlack"; // アイコン用 スプライト名

			//*** ステージ独自処理 雪の結晶のオブジェクトを削除する ************************************
			//------------------------------------------------
			if (goCrystal) {Destroy(goCrystal);  goCrystal = null;} // 共通処理 雪の結晶
			//------------------------------------------------
			break;
		}	
		// Reached by each listed item that passed its check, with the icon name just chosen. An
		// itemType not listed in the switch also reaches here, carrying whatever icon name was set
		// last.
		gameManagerObj.baseItemGet(itemType, gameManagerObj.iconSpriteName); // GameManagerスクリプトのアイテム取得基本処理
		
		//*** ズーム処理に引き渡す ************************************
		if (itemType == "Item1") { // 雪の塊I
			// ズーム処理（引数：ズーム画面フラグ / ズーム要素）
			zoomArr = new string[] {"1", "AngelUnder"}; // 引数をセットする
			zoomStartClick(zoomArr); // これ以下にステージ独自処理

			//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
			// ズーム要素 初期化
			gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen"; // 戻る処理
			// The cover's next tap will close the drawer, matching the open sprite set just above.
			gameManagerObj.gbmZmAngelUnder.strArgument = "Close"; // 戻る処理
			// ズーム画面に残っているチェックを初期化する
			Destroy(goZmLockOnAngel); goZmLockOnAngel = null; // ズーム要素 天使の鍵（固有の存在位置調整）は、引き出しを開けるため消す
			//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
		}
		
		else if (itemType == "Item2") {
			// ズーム処理（引数：ズーム画面フラグ / ズーム要素）
			zoomArr = new string[] {"1", "Crystal"}; // 引数をセットする
			// Block C came out of the cracked crystal, so the Crystal zoom is shown again. With
			// bCrystalBreakFlg set, it shows the cracked image rather than the puzzle.
			zoomStartClick(zoomArr); // これ以下にステージ独自処理
		}

		else if (itemType == "Item3") {
			// ズーム処理（引数：ズーム画面フラグ / ズーム要素）
			zoomArr = new string[] {"1", "Pole"}; // 引数をセットする
			// Block E came off the pole, so the Pole zoom is shown again.
			zoomStartClick(zoomArr); // これ以下にステージ独自処理
		}
		
		else if (itemType == "Item5") { // つるはし
			// ズーム処理（引数：ズーム画面フラグ / ズーム要素）
			zoomArr = new string[] {"1", "Bag"}; // 引数をセットする
			// The ice pick came from the bag, so the Bag zoom is reopened with the bag open.
			zoomStartClick(zoomArr); // これ以下にステージ独自処理

			//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
			// ズーム要素 初期化
			gameManagerObj.uisZmBag.spriteName = "bg1_ZmBagOpen"; // 戻る処理
			// The bag's next tap closes it, which hides the ice pick through bagClick.
			gameManagerObj.gbmZmBag.strArgument = "Close"; // 戻る処理
			//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
		}
		
		else if (itemType == "Item6") { // 雪の塊O
			// ズーム処理（引数：ズーム画面フラグ / ズーム要素）
			zoomArr = new string[] {"1", "DevilUnder"}; // 引数をセットする
			// Block O came from the devil shelf, which is reopened open.
			zoomStartClick(zoomArr); // これ以下にステージ独自処理

			//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
			// ズーム要素 初期化
			gameManagerObj.uisZmDevilUnderCover.spriteName = "bg3_ZmShelfOpen"; // 戻る処理
			gameManagerObj.gbmZmDevilUnder.strArgument = "Close"; // 戻る処理
			//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
		}
		
		else if (itemType == "Item7") { // 雪の結晶
			// ズーム処理（引数：ズーム画面フラグ / ズーム要素）
			zoomArr = new string[] {"1", "QueenUnder"}; // 引数をセットする
			// The snow crystal came from the queen shelf, which is reopened open in the same way.
			zoomStartClick(zoomArr); // これ以下にステージ独自処理

			//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
			// ズーム要素 初期化
			gameManagerObj.uisZmQueenUnderCover.spriteName = "bg3_ZmShelfOpen"; // 戻る処理
			gameManagerObj.gbmZmQueenUnder.strArgument = "Close"; // 戻る処理
			//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
		}

		// The pickup sound plays once for each item that was not already held.
		AudioMng.instance.playSE("asItemGetSE"); // SE
	} // ▲アイテムゲット処理
	
	
	//＜ズーム画面・インベントリ時のみ タップで呼ばれる処理＞
	// アイテムアイコンの選択用
	private void itemChoiceOn (string[] argumentArr) { //　▼アイテムアイコン選択処理 引数：argumentsArr の配列 [0] はズームフラグ / [1] は固有ID名
		int iZoomNumber = int.Parse(argumentArr[0]); // 送られて来たズームフラグを変数に代入
		// The zoom flag arrives as a numeric string; int.Parse throws on anything else.
		string strZoomType = argumentArr[1]; // 送られて来たアイテム要素を変数に代入
		
		if (bItem1ZoomFlg && strZoomType == "Item2") {} // ズーム画面中のアイテム演出中はインベントリのアイテムタップキャンセル※簡易的に直す場合 else if を if にする
		else if (bItem2ZoomFlg && strZoomType == "Item1") {} // ズーム画面中のアイテム演出中はインベントリのアイテムタップキャンセル※簡易的に直す場合 else if を if にする
		
		// The argument array is passed to the manager unchanged.
		gameManagerObj.baseItemChoiceOn (argumentArr); // 基本処理
	} // ▲アイテムアイコン選択処理
	
	
	//**********************************
	/*** ズーム画面用 ***/
	//**********************************
	// ▼ズーム画面表示用 タップで呼ばれる処理 引数：背景オブジェクトと同じ配列argumentsArr(ズームフラグと固有名)
	private void zoomStartClick (string[] argumentArr) {
		// Opens a zoom. argumentArr[0] is the zoom flag as a numeric string and argumentArr[1] the
		// zoom type. Every stage zoom object is cleared first, the manager shows its own zoom, and
		// the switch then adds this stage's objects for that type. Types not in the switch get
		// only the base zoom.
		int iZoomNumber = int.Parse(argumentArr[0]); // 送られて来たズームフラグを変数に代入
		string strZoomType = argumentArr[1]; // 送られて来たアイテム要素を変数に代入
		// Must run before the base call and the switch. It destroys the colour buttons, blocks,
		// hole zooms, ice pick and gallery card left from any earlier zoom, so the objects made
		// below are the only stage objects on screen.
		zmObjAllNoneActive(); // ステージ独自処理(ズーム画面)を入れる為、先にズーム状態のオブジェクトをすべてinactiveにしておく
		gameManagerObj.baseZoomStartClick(strZoomType, iZoomNumber); // GameManagerスクリプトの基本動作スクリプトへ

		// Item cases show the item image and play its line. The other cases build the objects for
		// that place.
		switch (strZoomType) {
		case "Item1" : // 雪の塊I
			// ゲットした時のポジションでズーム表示する
			// 小結晶ズームで使用しているアイテム、または小結晶ズーム画面表示 + 小結晶ズームステップ2段階目

			/// 固有演出 【START】 //////////
			//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(36, "Item"); // 会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick"; // ズーム画面を終了する
			gameManagerObj.gbmSerifFotter.strArgument = strZoomType; // ズーム画面を終了する
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber; // ズーム画面を終了する
			
			// ズーム演出
			gameManagerObj.uisZmItem1Img.spriteName = "item_stg9_BlockI"; // ズーム画面表示

			//*** ステージ独自処理 雪の塊I ************************************
			//------------------------------------------------
			if (goSnowBlockI) {Destroy(goSnowBlockI);  goSnowBlockI = null;} // ステージ独自処理 雪の塊
			//------------------------------------------------
			/// 固有演出 【END】 //////////
			break;
		case "Item2" : // 雪の塊C
			// ゲットした時のポジションでズーム表示する
			// 小結晶ズームで使用しているアイテム、または小結晶ズーム画面表示 + 小結晶ズームステップ2段階目

			/// 固有演出 【START】 //////////
			//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(37, "Item"); // 会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
			// The footer's method name and both arguments are set together, because zoomEndClick
			// reads the flag and the type from the argument pair.
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick"; // ズーム画面を終了する
			gameManagerObj.gbmSerifFotter.strArgument = strZoomType; // ズーム画面を終了する
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber; // ズーム画面を終了する

			// ズーム演出
			gameManagerObj.uisZmItem2Img.spriteName = "item_stg9_BlockC"; // ズーム画面表示
			
			//*** ステージ独自処理 雪の塊C ************************************
			//------------------------------------------------
			if (goSnowBlockC) {Destroy(goSnowBlockC);  goSnowBlockC = null;} // ステージ独自処理 雪の塊
			//------------------------------------------------
			/// 固有演出 【END】 //////////
			break;
		case "Item3" : // 雪の塊E
			// ゲットした時のポジションでズーム表示する
			// 小結晶ズームで使用しているアイテム、または小結晶ズーム画面表示 + 小結晶ズームステップ2段階目
			
			/// 固有演出 【START】 //////////
			//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(38, "Item"); // 会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick"; // ズーム画面を終了する
			gameManagerObj.gbmSerifFotter.strArgument = strZoomType; // ズーム画面を終了する
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber; // ズーム画面を終了する
			
			// ズーム演出
			gameManagerObj.uisZmItem3Img.spriteName = "item_stg9_BlockE"; // ズーム画面表示
			/// 固有演出 【END】 //////////
			break;
		case "Item4" : // 雪の塊N
			// ゲットした時のポジションでズーム表示する
			// 小結晶ズームで使用しているアイテム、または小結晶ズーム画面表示 + 小結晶ズームステップ2段階目

			/// 固有演出 【START】 //////////
			//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(39, "Item"); // 会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick"; // ズーム画面を終了する
			gameManagerObj.gbmSerifFotter.strArgument = strZoomType; // ズーム画面を終了する
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber; // ズーム画面を終了する
			
			// ズーム演出
			gameManagerObj.uisZmItem4Img.spriteName = "item_stg9_BlockN"; // ズーム画面表示

			//*** ステージ独自処理 雪の塊N ************************************
			//------------------------------------------------
			if (goSnowBlockN) {Destroy(goSnowBlockN);  goSnowBlockN = null;} // ステージ独自処理 雪の塊
			//------------------------------------------------
			/// 固有演出 【END】 //////////
			break;

		case "Item5" : // つるはし
			// ゲットした時のポジションでズーム表示する
			// 小結晶ズームで使用しているアイテム、または小結晶ズーム画面表示 + 小結晶ズームステップ2段階目
			
			/// 固有演出 【START】 //////////
			//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(17, "Item"); // 会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick"; // ズーム画面を終了する
			gameManagerObj.gbmSerifFotter.strArgument = strZoomType; // ズーム画面を終了する
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber; // ズーム画面を終了する
			
			// ズーム演出
			gameManagerObj.uisZmItem5Img.spriteName = "item_IcePic"; // ズーム画面表示
			/// 固有演出 【END】 //////////
			break;

		case "Item6" : // 雪の塊O
			// ゲットした時のポジションでズーム表示する
			// 小結晶ズームで使用しているアイテム、または小結晶ズーム画面表示 + 小結晶ズームステップ2段階目
			
			/// 固有演出 【START】 //////////
			//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(40, "Item"); // 会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick"; // ズーム画面を終了する
			gameManagerObj.gbmSerifFotter.strArgument = strZoomType; // ズーム画面を終了する
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber; // ズーム画面を終了する
			
			// ズーム演出
			gameManagerObj.uisZmItem6Img.spriteName = "item_stg9_BlockO"; // ズーム画面表示

			//*** ステージ独自処理 雪の塊O ************************************
			//------------------------------------------------
			if (goSnowBlockO) {Destroy(goSnowBlockO);  goSnowBlockO = null;} // ステージ独自処理 雪の塊 ズーム演出などが入る場合は削除処理する
			//------------------------------------------------
			/// 固有演出 【END】 //////////
			break;
		case "Item7" : // 雪の結晶
			// ゲットした時のポジションでズーム表示する
			// 小結晶ズームで使用しているアイテム、または小結晶ズーム画面表示 + 小結晶ズームステップ2段階目
			
			/// 固有演出 【START】 //////////
			//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(41, "Item"); // 会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick"; // ズーム画面を終了する
			gameManagerObj.gbmSerifFotter.strArgument = strZoomType; // ズーム画面を終了する
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber; // ズーム画面を終了する
			
			// ズーム演出
			gameManagerObj.uisZmItem7Img.spriteName = "item_stg9_SnowCrystalBlack"; // ズーム画面表示
			/// 固有演出 【END】 //////////
			break;

			
		// 固有演出 【START】 //////////
		case "Pole" : //　▼ロック付き棒用 ※ズーム点滅演出なし
			// ステージ独自処理 雪の塊EのClick回数によってズーム表示を変更する
			if (!goSnowBlockEZm) {
				//------------------------------------------------
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/SnowBlockEZm", typeof(GameObject)); // PrefabをLoadする
				// Pole zoom: block E is drawn on the pole from iBlockETapCount. It uses the zoom
				// sprites E3 (count 2 or more with item 3 taken) and E2 (count 1 or more),
				// matching the View2 base rule.
				goSnowBlockEZm = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
				gameManagerObj.ajustInstantiateObj (goSnowBlockEZm, gameManagerObj.goPanelView1, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
				uisSnowBlockEZm = (UISprite)goSnowBlockEZm.GetComponent ("UISprite"); // UISpriteコンポーネントを入れ込む
				
				// With a count of 0 the zoom block keeps the prefab's sprite.
				if (iBlockETapCount >= 2 && gameManagerObj.item3GetFlg) {uisSnowBlockEZm.spriteName = "stg9_bg2ZmPole_BlockE3";} // ゴールド
				else if (iBlockETapCount >= 1) {uisSnowBlockEZm.spriteName = "stg9_bg2ZmPole_BlockE2";} // ポッチ付き
				//------------------------------------------------
			}
			break; // ▲ロック付き棒用
			
		// Crystal zoom. After the crack it shows the final cracked frame and, until item 2 is
		// taken, block C. Before the crack, and only while item 2 is not held, it starts a fresh
		// colour show and spawns the four hidden buttons.
		case "Crystal" : //　▼小結晶ズーム アイテムではない固有演出「SNOW SHOW」
			// ステージ独自処理 ズーム表示破壊済み処理・押し順通りに分岐
			if (bCrystalBreakFlg) {
				// ズーム画面から消去する
				Destroy (gameManagerObj.goZmCrystal); gameManagerObj.goZmCrystal = null; //一応個別消去処理を入れておく

				//------------------------------------------------
				if (!goCrackCrystal) {
					// Reached when no cracked crystal exists, for example after zmObjAllNoneActive
					// destroyed it at the start of this call.
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/CrystalCrack", typeof(GameObject)); // PrefabをLoadする
					goCrackCrystal = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
					gameManagerObj.ajustInstantiateObj (goCrackCrystal, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
					uisCrackCrystal = (UISprite)goCrackCrystal.GetComponent ("UISprite"); // UISpriteコンポーネントを入れ込む
				} else {
					// An existing cracked crystal is reused and shown again.
					goCrackCrystal.SetActive (true);
				}

				// Break3 is the last frame of the crack in crackCrystal, so a reopened zoom goes
				// straight to it.
				uisCrackCrystal.spriteName = "stg9_bg7ZmCrystal_Break3";
				//------------------------------------------------

				// 雪の塊C取得の為、ステージが寄る前提でズーム表示する ガラスひび割れオブジェクトがある
				//------------------------------------------------
				if (!gameManagerObj.item2GetFlg && !goSnowBlockC) {
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/SnowBlockC", typeof(GameObject)); // PrefabをLoadする
					goSnowBlockC = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
					// Block C is added only while item 2 is not held and no block C is on screen,
					// so reopening cannot stack two.
					gameManagerObj.ajustInstantiateObj (goSnowBlockC, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
				}
			} else if (gameManagerObj.item2GetFlg == false) { // 破壊する前ならズーム表示
					// 押し順演出
					StartCoroutine("crystalShineInOrder");
					
					// 雪の結晶のボタンズーム表示
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/CrystalBlue", typeof(GameObject)); // PrefabをLoadする
					// The show was started just above, but its first step waits
					// fFirsrIntervalTime. The four buttons and their sprite fields are therefore
					// in place before the show touches them.
					goCrystalBlue = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
					gameManagerObj.ajustInstantiateObj (goCrystalBlue, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
					uisCrystalBlue = (UISprite)goCrystalBlue.GetComponent ("UISprite"); // UISpriteコンポーネントを入れ込む
					// The buttons start hidden. The show and ChangeOnOffSprite only toggle enabled
					// on these sprites.
					uisCrystalBlue.enabled = false;
					
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/CrystalGreen", typeof(GameObject)); // PrefabをLoadする
					goCrystalGreen = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
					gameManagerObj.ajustInstantiateObj (goCrystalGreen, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
					uisCrystalGreen = (UISprite)goCrystalGreen.GetComponent ("UISprite"); // UISpriteコンポーネントを入れ込む
					uisCrystalGreen.enabled = false;
					
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/CrystalRed", typeof(GameObject)); // PrefabをLoadする
					goCrystalRed = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
					gameManagerObj.ajustInstantiateObj (goCrystalRed, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
					uisCrystalRed = (UISprite)goCrystalRed.GetComponent ("UISprite"); // UISpriteコンポーネントを入れ込む
					uisCrystalRed.enabled = false;
					
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/CrystalYellow", typeof(GameObject)); // PrefabをLoadする
					goCrystalYellow = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
					gameManagerObj.ajustInstantiateObj (goCrystalYellow, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
					uisCrystalYellow = (UISprite)goCrystalYellow.GetComponent ("UISprite"); // UISpriteコンポーネントを入れ込む
					uisCrystalYellow.enabled = false;
			}
			break; // ▲小結晶ズーム

		case "DevilTop" : //　▼悪魔の穴用
			// ステージ独自処理 穴の「状態」によってズーム表示を変更する
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/ZmDevilHole", typeof(GameObject)); // PrefabをLoadする
			// The hole zoom is built fresh on each open, so its look comes only from
			// bDevilHoleSetFlg: the filled sprite once block C is in.
			goZmDevilHole = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
			gameManagerObj.ajustInstantiateObj (goZmDevilHole, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
			uisZmDevilHole = (UISprite)goZmDevilHole.GetComponent ("UISprite"); // UISpriteコンポーネントを入れ込む
			
			// This sprite is also what devilHoleClick changes when block C is pressed in while
			// this zoom is open.
			if (bDevilHoleSetFlg) {uisZmDevilHole.spriteName = "stg9_bg3ZmDevil_HoleBlockC";} // ブロックC（悪魔の穴） ※見せる応じる
			break; // ▲悪魔の穴用

		case "QueenTop" : //　▼女王の穴用
			// ステージ独自処理 穴の「状態」によってズーム表示を変更する
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/ZmQueenHole", typeof(GameObject)); // PrefabをLoadする
			// Same pattern for the queen hole, filled by block I.
			goZmQueenHole = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
			gameManagerObj.ajustInstantiateObj (goZmQueenHole, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
			uisZmQueenHole = (UISprite)goZmQueenHole.GetComponent ("UISprite"); // UISpriteコンポーネントを入れ込む
			
			if (bQueenHoleSetFlg) {uisZmQueenHole.spriteName = "stg9_bg3ZmQueen_HoleBlockI";} // ブロックI（女王の穴） ※見せる応じる
			break; // ▲女王の穴用

		case "AngelTop" : //　▼天使の穴用
			// ステージ独自処理 穴の「状態」によってズーム表示を変更する
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/ZmAngelHole", typeof(GameObject)); // PrefabをLoadする
			// Same pattern for the angel hole, filled by block E.
			goZmAngelHole = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
			gameManagerObj.ajustInstantiateObj (goZmAngelHole, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
			uisZmAngelHole = (UISprite)goZmAngelHole.GetComponent ("UISprite"); // UISpriteコンポーネントを入れ込む
			
			if (bAngelHoleSetFlg) {uisZmAngelHole.spriteName = "stg9_bg3ZmEngel_HoleBlockE";} // ブロックE（天使の穴） ※見せる応じる
			break; // ▲天使の穴用

		case "AngelUnder" : //　▼天使の棚の下
			// ステージ独自処理 雪の塊I ズーム状態によってズーム表示を変更する
			if (!goZmLockOnAngel) { // 「Bag」はアイテムを消去する
				// The angel lock is built only if none exists. zmObjAllNoneActive only hides it,
				// so a lock left from an earlier AngelUnder zoom is shown again with its digits as
				// they were.
				callLockOnAngel();
			} else {
				goZmLockOnAngel.gameObject.SetActive (true); // 天井からの場合はSetActiveで表示して終了することにする
			}

			//　▼ギャラリーカードのONオブジェクト
			// GalleryCardを呼び出す
			if (PlayerPrefs.GetInt ("iGalleryNo" + (9).ToString ("00")) != 1 && !gameManagerObj.goGalleryItem) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/GalleryCard", typeof(GameObject)); // PrefabをLoadする
				gameManagerObj.goGalleryItem = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
				// The gallery card appears unless PlayerPrefs key iGalleryNo09 (9 formatted as two
				// digits) already holds 1, and only when no card is on screen.
				gameManagerObj.ajustInstantiateObj (gameManagerObj.goGalleryItem, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
			}
			//　▲ギャラリーカードのONオブジェクト
			break; // ▲天使の棚の下
		// 固有演出 【END】 //////////
		}
		
		// Unloads unreferenced assets after each zoom opening, including those freed by
		// zmObjAllNoneActive.
		Resources.UnloadUnusedAssets(); // Asset GCメモリ解放
	}
	
	//***************************************
	/*** ズーム中共通演出関数 ***/
	//***************************************
	//天使の鍵用
	private void callLockOnAngel () {
		// Builds the angel lock on the zoom panel and hands its four digit images and their
		// sprites to the manager, which owns the right-lock digits. The prefab must have children
		// ImgNum1 to ImgNum4, or the .gameObject access throws.
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/ZmLockOnAngel", typeof(GameObject)); // PrefabをLoadする
		goZmLockOnAngel = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
		gameManagerObj.ajustInstantiateObj (goZmLockOnAngel, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
		
		// 固有棚ロック解除演出 //////////
		gameManagerObj.goZmLockNumRight1 = goZmLockOnAngel.transform.FindChild("ImgNum1").gameObject; // ズーム画面 鍵付きロック1
		// Digit 1 starts hidden; digits 2 to 4 stay visible.
		gameManagerObj.goZmLockNumRight1.SetActive (false); // ズーム画面 鍵付きロック1 最初は見えない
		gameManagerObj.goZmLockNumRight2 = goZmLockOnAngel.transform.FindChild("ImgNum2").gameObject; // ズーム画面 鍵付きロック2
		gameManagerObj.goZmLockNumRight3 = goZmLockOnAngel.transform.FindChild("ImgNum3").gameObject; // ズーム画面 鍵付きロック3
		gameManagerObj.goZmLockNumRight4 = goZmLockOnAngel.transform.FindChild("ImgNum4").gameObject; // ズーム画面 鍵付きロック4
		
		gameManagerObj.uisZmLockNumRight1 = (UISprite)gameManagerObj.goZmLockNumRight1.GetComponent("UISprite"); // ズーム画面 鍵付きロック1 UISpriteコンポーネント追加
		gameManagerObj.uisZmLockNumRight2 = (UISprite)gameManagerObj.goZmLockNumRight2.GetComponent("UISprite"); // ズーム画面 鍵付きロック2 UISpriteコンポーネント追加
		gameManagerObj.uisZmLockNumRight3 = (UISprite)gameManagerObj.goZmLockNumRight3.GetComponent("UISprite"); // ズーム画面 鍵付きロック3 UISpriteコンポーネント追加
		gameManagerObj.uisZmLockNumRight4 = (UISprite)gameManagerObj.goZmLockNumRight4.GetComponent("UISprite"); // ズーム画面 鍵付きロック4 UISpriteコンポーネント追加
		
		// どのステージにも（ナンバー1の時は、右側に値を表示してあげる）
		gameManagerObj.uisZmLockNumRight1.spriteName = "Number" + gameManagerObj.iLockNumberRight1.ToString(); // スプライト名（右側）
		gameManagerObj.uisZmLockNumRight2.spriteName = "Number" + gameManagerObj.iLockNumberRight2.ToString(); // スプライト名（右側）
		gameManagerObj.uisZmLockNumRight3.spriteName = "Number" + gameManagerObj.iLockNumberRight3.ToString(); // スプライト名（右側）
		gameManagerObj.uisZmLockNumRight4.spriteName = "Number" + gameManagerObj.iLockNumberRight4.ToString(); // スプライト名（右側）
	}
	
	// ▼ズーム画面消去 タップで呼ばれる処理
	// ズーム画面非表示用 タップで呼ばれる処理（ズーム画面全体を「ズーム状態ジャナイ状態」にする）
	// 引数：背景オブジェクトと同じ配列argumentsArr(ズームフラグと固有名)
	// Item1 / Item2 / Item3 / Item4 / Item5 / Item6 / Item7 / Pole / Crystal / DevilTop / QueenTop / AngelTop / AngelUnder
	private void zoomEndClick (string[] argumentArr) {
		// Closes a zoom. The manager closes its own zoom first, and the two zoom flags read by
		// itemChoiceOn are cleared. The switch then removes this stage's objects for that type.
		// For an item zoom whose item is still untaken, it reopens the place the item sits and
		// puts the item back.
		int iZoomNumber = int.Parse(argumentArr[0]); // 送られて来たズームフラグを変数に代入
		string strZoomType = argumentArr[1]; //送られて来たアイテム要素を変数に代入
		gameManagerObj.baseZoomEndClick(strZoomType, iZoomNumber); // GameManagerスクリプトの基本動作スクリプトへ

		bItem1ZoomFlg = false; // 固有演出で使用するズームフラグ
		bItem2ZoomFlg = false; // 固有演出で使用するズームフラグ
		
		switch (strZoomType) {
		case "Item1" :
			// アイテムを入手していない場合のみ処理が入る
			// ステージ独自処理 棚他ズーム演出・オブジェクトの出現
			if (gameManagerObj.item1GetFlg == false) {
				
				// ズーム要素 初期化
				zoomArr = new string[] {"1", "AngelUnder"}; // 引数をセットする
				zoomStartClick(zoomArr); // 初期化する

				//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
				// ズーム要素 初期化
				gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen"; // 戻る処理
				gameManagerObj.gbmZmAngelUnder.strArgument = "Close"; // 戻る処理
				// ズーム画面に残っているチェックを初期化する
				Destroy(goZmLockOnAngel); goZmLockOnAngel = null; // ズーム要素 天使の鍵（固有の存在位置調整）は、引き出しを開けるため消す
				//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜

				// 雪の塊Iの生成
				//------------------------------------------------
				if (!goSnowBlockI) {
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/SnowBlockI", typeof(GameObject)); // PrefabをLoadする
					goSnowBlockI = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
					gameManagerObj.ajustInstantiateObj (goSnowBlockI, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
				}
				//------------------------------------------------
			}
			break;
		case "Item2" : // 小結晶
			// アイテムを入手していない場合のみ処理が入る
			// ステージ独自処理 小結晶ズーム演出
			if (gameManagerObj.item2GetFlg == false) {
				// ズーム要素 初期化
				zoomArr = new string[] {"1", "Crystal"}; // 引数をセットする
				// Closing the block C zoom without the item reopens the Crystal zoom, which shows
				// the crack and block C again.
				zoomStartClick(zoomArr); // 初期化する
			}
			break;
		case "Item4" : // 雪の塊N
			// アイテムを入手していない場合のみ処理が入る
			// 輝きが消えた後テーブル上に戻す
			if (gameManagerObj.item4GetFlg == false) {
				// Block N goes back on the View7 table, under the View1 panel like the other
				// base-view objects.
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/SnowBlockN", typeof(GameObject)); // PrefabをLoadする
				goSnowBlockN = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
				gameManagerObj.ajustInstantiateObj (goSnowBlockN, gameManagerObj.goPanelView1, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
			}
			break;
		case "Item5" : // つるはし
			// アイテムを入手していない場合のみ処理が入る
			// ステージ独自処理 戸棚ズーム演出
			if (gameManagerObj.item5GetFlg == false) {
				// ズーム要素 初期化
				zoomArr = new string[] {"1", "Bag"}; // 引数をセットする
				// The Bag zoom is reopened open, and the ice pick is made inside goZmBag, or
				// reactivated, so it shows in the bag again.
				zoomStartClick(zoomArr); // 初期化する

				//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
				// ズーム要素 初期化
				gameManagerObj.uisZmBag.spriteName = "bg1_ZmBagOpen"; // 戻る処理
				gameManagerObj.gbmZmBag.strArgument = "Close"; // 戻る処理
				//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜

				// 袋の中のつるはし表示を出す
				if (!goIcePick) {
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Item/IcePick", typeof(GameObject)); // PrefabをLoadする
					goIcePick = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
					gameManagerObj.ajustInstantiateObj (goIcePick, gameManagerObj.goZmBag, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
				} else {
					goIcePick.SetActive (true);
				}
				
			}
			break;
		case "Item6" : // 雪の塊O
			// アイテムを入手していない場合のみ処理が入る
			// ステージ独自処理 雪の塊ズーム演出
			if (gameManagerObj.item6GetFlg == false) {
				// ズーム要素 初期化
				zoomArr = new string[] {"1", "DevilUnder"}; // 引数をセットする
				zoomStartClick(zoomArr); // 初期化する

				//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
				// ズーム要素 初期化
				gameManagerObj.uisZmDevilUnderCover.spriteName = "bg3_ZmShelfOpen"; // 戻る処理
				gameManagerObj.gbmZmDevilUnder.strArgument = "Close"; // 戻る処理
				//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜

				// 雪の塊Oをズーム画面に戻す
				if (!goSnowBlockO) {
					// Block O is put back into the reopened devil-shelf zoom, created if missing
					// or reactivated if present.
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/SnowBlockO", typeof(GameObject)); // PrefabをLoadする
					goSnowBlockO = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
					gameManagerObj.ajustInstantiateObj (goSnowBlockO, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
				} else {
					goSnowBlockO.SetActive (true);
				}
			}
			break;
		case "Item7" : // 雪の結晶
			// アイテムを入手していない場合のみ処理が入る
			// ステージ独自処理 雪の結晶ズーム演出
			if (gameManagerObj.item7GetFlg == false) {
				// ズーム要素 初期化
				zoomArr = new string[] {"1", "QueenUnder"}; // 引数をセットする
				// The snow crystal is put back into the reopened queen-shelf zoom, on the zoom
				// panel.
				zoomStartClick(zoomArr); // 初期化する

				//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜
				// ズーム要素 初期化
				gameManagerObj.uisZmQueenUnderCover.spriteName = "bg3_ZmShelfOpen"; // 戻る処理
				gameManagerObj.gbmZmQueenUnder.strArgument = "Close"; // 戻る処理
				//〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜〜

				// 雪の結晶をズーム画面に戻す
				if (!goCrystal) { // オブジェクトの生成
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/SnowCrystal", typeof(GameObject)); // PrefabをLoadする
					goCrystal = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
					gameManagerObj.ajustInstantiateObj (goCrystal, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
				}
				//------------------------------------------------
			}
			break;
		
		//***********************
		/*** ズーム画面用 ***/
		//***********************
		// 固有演出 【START】 //////////
		case "Crystal" : // 共通アイテム ひび割れ窓ズーム中にオブジェクト消去
			// ズーム画面から消去する
			Destroy(goCrackCrystal); goCrackCrystal = null;
			StopCoroutine("crystalShineInOrder"); // the order show ends with its zoom

			// Closing the Crystal zoom throws away all puzzle progress: the crack image, the four
			// buttons, the round, the tap index and the digits typed. missColorCrystalClick relies
			// on this to reset after a wrong tap.
			Destroy (goCrystalBlue); goCrystalBlue = null;
			Destroy (goCrystalGreen); goCrystalGreen = null;
			Destroy (goCrystalRed); goCrystalRed = null;
			Destroy (goCrystalYellow); goCrystalYellow = null;
			
			iCrystalTapStep = 0; // 小結晶ズーム段階初期化
			iCrystalTapCount = 0; // タップカウント
			// An empty strTap also keeps the taps shut if a ChangeOnOffSprite is still running
			// when the zoom closes.
			strTap = ""; // 画面を叩いて入力された文字を代入する変数初期化
			
			// iPad3GSだと、SnowBlockC + Blueの2重で付いている可能性があるので削除する
			if (goSnowBlockC) {Destroy(goSnowBlockC);  goSnowBlockC = null;} // 雪の塊（共通アイテム）
		
			break;
		case "AngelUnder" : // 棚部品 天使の鍵
			// ズーム画面から消去する
			Destroy(goZmLockOnAngel); goZmLockOnAngel = null;

			// 結果出力部分
			Destroy(gameManagerObj.goZmLockNumRight1);
			// The lock's digit objects and sprites that callLockOnAngel handed to the manager are
			// destroyed, and the manager's references are cleared, so the next AngelUnder zoom
			// builds a new lock.
			Destroy(gameManagerObj.goZmLockNumRight2);
			Destroy(gameManagerObj.goZmLockNumRight3);
			Destroy(gameManagerObj.goZmLockNumRight4);
			Destroy(gameManagerObj.uisZmLockNumRight1);
			Destroy(gameManagerObj.uisZmLockNumRight2);
			Destroy(gameManagerObj.uisZmLockNumRight3);
			Destroy(gameManagerObj.uisZmLockNumRight4);
			gameManagerObj.goZmLockNumRight1 = null;
			gameManagerObj.goZmLockNumRight2 = null;
			gameManagerObj.goZmLockNumRight3 = null;
			gameManagerObj.goZmLockNumRight4 = null;
			gameManagerObj.uisZmLockNumRight1 = null;
			gameManagerObj.uisZmLockNumRight2 = null;
			gameManagerObj.uisZmLockNumRight3 = null;
			gameManagerObj.uisZmLockNumRight4 = null;

			// 雪の塊Iの削除
			//------------------------------------------------
			if (goSnowBlockI) {Destroy(goSnowBlockI);  goSnowBlockI = null;} // ステージ独自処理 雪の塊
			//------------------------------------------------

			//ギャラリーカード削除
			Destroy(gameManagerObj.goGalleryItem); gameManagerObj.goGalleryItem = null;
			break;
		case "DevilTop" : // ステージ独自処理 悪魔の穴
			// ズーム画面から消去する
			Destroy(goZmDevilHole); goZmDevilHole = null;
			break;
		case "DevilUnder" : // ステージ独自処理 雪の塊O
			// ズーム画面から消去する
			Destroy(goSnowBlockO); goSnowBlockO = null;
			// Closing the devil-shelf zoom removes block O; the shelf or the Item6 zoom close
			// rebuilds it.
			break;
		case "QueenTop" : // ステージ独自処理 女王の穴
			// ズーム画面から消去する
			Destroy(goZmQueenHole); goZmQueenHole = null;
			break;
		case "QueenUnder" : // ステージ独自処理 雪の結晶
			// ズーム画面から消去する
			Destroy(goCrystal); goCrystal = null;
			break;
			
		//***********************
		case "AngelTop" : // ステージ独自処理 天使の穴
			// ズーム画面から消去する
			Destroy(goZmAngelHole); goZmAngelHole = null;
			break;
		// Closing the pole zoom destroys the zoom block. It then copies the tap state onto the
		// View2 block with the same rule used on entering View2.
		case "Pole" : // ステージ独自処理 ロック付き棒
			// ステージ独自処理 雪の塊Eがセットされているかをチェックする
			// ズーム画面から消去する
			if (goSnowBlockEZm) {Destroy(goSnowBlockEZm);  goSnowBlockEZm = null;} // ステージ独自処理 雪の塊
			
			// ベースの画面に戻る
			if (iBlockETapCount >= 2 && gameManagerObj.item3GetFlg) {uisSnowBlockE.spriteName = "stg9_bg2_BlockE3";} // ゴールド
			else if (iBlockETapCount >= 1) {uisSnowBlockE.spriteName = "stg9_bg2_BlockE1";} // ポッチが付いた状態
			
			break;
		}
		
		// Unloads unreferenced assets after each zoom closes.
		Resources.UnloadUnusedAssets();	// Asset GCメモリ解放
	} // ▲ズーム画面消去ここまで
	
	//**********************************
	/*** ズーム演出処理 ***/
	//**********************************
	//▼全てのズーム状態のオブジェクトの全非表示 タップで呼ばれる処理 引数：ズーム要素
	private void zmObjAllNoneActive () { // ズーム演出処理でズーム要素をSetActiv(false)で終了させる
		// Clears the stage's zoom objects before each zoom opens; the manager's own clearing runs
		// first. The angel lock is only hidden, so its digits survive. The colour show is stopped,
		// the other objects and the gallery card are destroyed, and each field is nulled so later
		// existence checks see them as gone.
		gameManagerObj.baseZmObjAllNoneActive(); // GameManagerスクリプトの基本動作スクリプト

		/// 固有演出 【START】 //////////
		if (goZmLockOnAngel) {goZmLockOnAngel.SetActive (false);}
		StopCoroutine("crystalShineInOrder"); // the order show ends with its zoom
		if (goCrystalBlue) {Destroy (goCrystalBlue); goCrystalBlue = null;}
		if (goCrystalGreen) {Destroy (goCrystalGreen); goCrystalGreen = null;}
		if (goCrystalRed) {Destroy (goCrystalRed); goCrystalRed = null;}
		if (goCrystalYellow) {Destroy (goCrystalYellow); goCrystalYellow = null;}
		if (goSnowBlockI) {Destroy(goSnowBlockI); goSnowBlockI = null;} // View3 雪の塊I
		if (goSnowBlockC) {Destroy(goSnowBlockC); goSnowBlockC = null;} // View1 雪の塊C
		if (goSnowBlockEZm) {Destroy(goSnowBlockEZm); goSnowBlockEZm = null;} // View2 雪の塊Eズーム
		if (goSnowBlockO) {Destroy(goSnowBlockO); goSnowBlockO = null;} // ZmDevilUnder　雪の塊O
		if (goZmQueenHole) {Destroy(goZmQueenHole); goZmQueenHole = null;} // ZmQueenTop 女王の穴
		if (goZmDevilHole) {Destroy(goZmDevilHole); goZmDevilHole = null;} // ZmDevilTop 悪魔の穴
		if (goZmAngelHole) {Destroy(goZmAngelHole); goZmAngelHole = null;} // ZmAngelTop 天使の穴
		// The ice pick is destroyed rather than hidden, so bagClick and zoomEndClick rebuild it
		// when needed.
		if (goIcePick) {Destroy(goIcePick); goIcePick = null;} // View1 つるはし
		if (goCrackCrystal) {Destroy(goCrackCrystal); goCrackCrystal = null;} // 共通アイテム 小結晶破壊
		if (goCrystal) {Destroy(goCrystal); goCrystal = null;} // 共通アイテム 小結晶

		// The gallery card is the manager's field but is cleared here with the stage objects.
		if (gameManagerObj.goGalleryItem) {Destroy(gameManagerObj.goGalleryItem); gameManagerObj.goGalleryItem = null;} //ギャラリーカード削除
		/// 固有演出 【END】 //////////
	}

	//***************************************
	/*** View1専用 ***/
	//***************************************
	//***********************
	/*** 戸棚　戸の開け閉め関数 ***/
	//***********************
	private void bagClick (string actType) {
		// Opens or closes the bag. The manager animates it first. Then the ice pick inside is
		// hidden on Close or, while item 5 is not held, created or shown again on Open. Any other
		// actType adds nothing.
		gameManagerObj.baseBagClick (actType); //　▼戸棚　戸の開け閉め関数 引数：actType　ActType

		if (actType == "Close") {
			if (goIcePick) {goIcePick.SetActive (false);}
		} else if (actType == "Open") {
			// つるはしGETチェック
			if (gameManagerObj.item5GetFlg == false) {
				// An existing ice pick is reused, so opening and closing the bag repeatedly keeps
				// one instance.
				if (!goIcePick) {
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Item/IcePick", typeof(GameObject)); // PrefabをLoadする
					goIcePick = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
					gameManagerObj.ajustInstantiateObj (goIcePick, gameManagerObj.goZmBag, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
				} else {
					goIcePick.SetActive (true);
				}

			}
		}
	} // ▲戸棚　戸の開け閉め関数

	//***********************
	/*** 窓タップ ***/
	//***********************
	private void windowClick () {
		// Window taps are left to the manager.
		gameManagerObj.baseWindowClick (); // GameManagerスクリプトの共通部品ズーム演出処理
	}
	
	//***********************
	/*** ポール回転関数 ***/
	//***********************
	private void poleClick (string actType) { //　▼ポール回転関数 引数：actType　ActType
		// The pole is ignored while its lock flag, set in Start, is on; no code in this class
		// clears that flag.
		if (gameManagerObj.bView2PoleLockFlg) {return;} // ロックが外れていない場合はここで処理を止める ※他のステージでは使わないので下記に注意
		gameManagerObj.basePoleClick (actType);
	} // ▲ポール回転関数
	
	//***************************************
	/*** View2専用 ***/
	//***************************************
	private void blockEclick () {
		// Tap on block E in the pole zoom. With the ice pick chosen, each tap adds one to
		// iBlockETapCount, and the first tap swaps in the dimpled sprite with a break sound.
		// Without the pick, a line and chime play while the count is under 2. Example: with the
		// pick chosen, tap 1 gives count 1 and sprite E2; tap 2 gives count 2 and opens the Item3
		// zoom.
		if (gameManagerObj.bItem5ChoiceFlg) { // つるはしが付いたら1回毎に、タップ回数を増やす
			iBlockETapCount++;
			if (iBlockETapCount == 1) {
				uisSnowBlockEZm.spriteName = "stg9_bg2ZmPole_BlockE2"; // 演出用 IcePickでスプライトチェンジ処理 ※2回目のタップにはズーム点滅処理は入れない
				AudioMng.instance.playSE("asBreakSE"); // SE
			}
		} else if (gameManagerObj.bItem5ChoiceFlg == false && iBlockETapCount < 2) { // ポッチを付けるまでは、ズーム画面に入ると 「SNOW SHOW」
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(1,"Stg09"); //　会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
			AudioMng.instance.playSE("asCrystalSE"); // SE
		}

		// Checked after the branches above, so the tap that brings the count to 2 opens the Item3
		// zoom at once. Later taps do so again until item 3 is taken.
		if (iBlockETapCount >= 2 && gameManagerObj.item3GetFlg == false) { // まだアイテムをGETしていない場合は、アイテムを取りに行く
			uisSnowBlockEZm.spriteName = "stg9_bg2ZmPole_BlockE3"; // ゴールド色にしておく ※何故か出来ない
			zoomArr = new string[] {"1", "Item3"}; // 引数をセットする
			zoomStartClick (zoomArr); // ズーム開始処理
		}
	}

	//***************************************
	/*** View3専用 ***/
	//***************************************
	//***********************
	/*** 棚クリック 共通棚操作 ***/
	//***********************
	//** 棚（左下）
	private void devilShelfClick (string actType) {
		// While the devil lock is on, a tap only plays the locked line and sound. Once it is off,
		// the manager opens or closes the shelf; block O is then removed on Close or, while item 6
		// is not held, created on Open.
		if (gameManagerObj.bLockOnDevilLockFlg) { // 「カチっ」とした台詞を入れて、鍵付きの操作感を出す
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14, "Common"); // 会話スタート
			AudioMng.instance.playSE("asDoorLockSE"); // SE
		} else {
			// 棚ロック解除
			gameManagerObj.baseDevilShelfClick (actType); // GameManagerスクリプトの左棚 処理
			
			// ステージ独自処理 雪の塊O 出し入れ
			if (actType == "Close") {
				Destroy (goSnowBlockO); goSnowBlockO = null;
				
			} else if (actType == "Open") {
				// The existence check stops a second Open from stacking another block O.
				if (!goSnowBlockO && gameManagerObj.item6GetFlg == false) {
					// 雪の塊Oの生成
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/SnowBlockO", typeof(GameObject)); // PrefabをLoadする
					goSnowBlockO = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
					gameManagerObj.ajustInstantiateObj (goSnowBlockO, gameManagerObj.goPanelView1, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
				}
			}
		}
	}

	//** 棚（右上）
	private void queenShelfClick (string actType) {
		// Same shape for the queen shelf, which openQueenShelf unlocks. Its content is the snow
		// crystal, kept while item 7 is not held.
		if (gameManagerObj.bLockOnQueenLockFlg) { // 「カチっ」とした台詞を入れて、鍵付きの操作感を出す
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14, "Common"); // 会話スタート
			AudioMng.instance.playSE("asDoorLockSE"); // SE
		} else {
			// 棚ロック解除
			gameManagerObj.baseQueenShelfClick (actType); // GameManagerスクリプトの右棚 処理
			
			// ステージ独自処理 雪の結晶 出し入れ
			if (actType == "Close") {
				Destroy (goCrystal); goCrystal = null;
			} else if (actType == "Open") {
				if (!goCrystal && gameManagerObj.item7GetFlg == false) {
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/SnowCrystal", typeof(GameObject)); // PrefabをLoadする
					goCrystal = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
					// Unlike block O, the crystal is placed on the zoom panel.
					gameManagerObj.ajustInstantiateObj (goCrystal, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
				}
			}
		}
	}

	//** 棚（上中央）
	private void angelShelfClick (string actType) {
		if (gameManagerObj.bLockOnAngelLockFlg) { // 「カチっ」とした台詞を入れて、鍵付きの操作感を出す
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14, "Common"); // 会話スタート
			AudioMng.instance.playSE("asDoorLockSE"); // SE
		} else {
			// 棚ロック解除
			gameManagerObj.baseAngelShelfClick (actType); // GameManagerスクリプトの上棚 処理
			
			// ステージ独自処理 雪の塊I 出し入れ
			if (actType == "Close") {
				Destroy (goSnowBlockI); goSnowBlockI = null;

				// iPad3GS用 共通部品の為分かれる
				if (goZmLockOnAngel) { // ステージ独自処理 ズーム処理関数が動くときに天使の鍵のオブジェクトがあれば表示する
					goZmLockOnAngel.SetActive (true);
				} else {
					// 開けっ放しでズームをクリックした場合のみオブジェクトが生成される
					callLockOnAngel();
				}
			} else if (actType == "Open") {
				if (!goSnowBlockI) { // 雪の塊Iは、アイテムを入手していない場合のみ
					if (gameManagerObj.item1GetFlg == false) {
						// 雪の塊Iの生成
						gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/SnowBlockI", typeof(GameObject)); // PrefabをLoadする
						goSnowBlockI = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
						gameManagerObj.ajustInstantiateObj (goSnowBlockI, gameManagerObj.goPanelView1, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
					}

					// iPad3GS用 共通部品の為分かれる
					goZmLockOnAngel.SetActive (false); // ステージ独自処理 ズーム処理関数が動いた後、後ろに隠れた天使の鍵を非アクティブにする
				}
			}
		}
	}

	//**********************
	/*** ズーム画面でセリフを流す演出 ***/
	//**********************
	private void passOnAngelClick () {
		// Plays talk 0 of the stage 9 data; no state changes.
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo (0, "Stg09"); //　会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
	}
	
	//***********************
	/*** 穴 ***/
	//***********************
	private void queenHoleClick () {
		if (gameManagerObj.bItem1ChoiceFlg && bQueenHoleSetFlg == false) {
			AudioMng.instance.playSE("asDoorKeyOpentSE"); // SE
			bQueenHoleSetFlg = true;
			uisZmQueenHole.spriteName = "stg9_bg3ZmQueen_HoleBlockI"; // ズーム画面：ブロックセット状態へ変更
			// The base hole exists only while View3 is built. Otherwise the View3 entry restores
			// its sprite from the flag.
			if (goQueenHole) {uisQueenHole.spriteName = "stg9_bg3Queen_HoleBlockI";} // ベース画面：ブロックセット状態へ変更
	
			// costItemIcon gets the icon object and its button before they are destroyed below.
			gameManagerObj.costItemIcon(gameManagerObj.item1IconObj, gameManagerObj.item1IconGbm); // アイテム使用状態
			
			Destroy(gameManagerObj.item1IconObj); gameManagerObj.item1IconObj = null; // 插入すると、アイテムはアイコンGUIから消える
			Destroy(gameManagerObj.goZmItem1); gameManagerObj.goZmItem1 = null; // ズーム画面用で使用しているオブジェクトを削除
			// Clearing the choice flag means a second tap does not pass the test above again.
			gameManagerObj.bItem1ChoiceFlg = false; // アイテムセレクトフラグをオフにすることにより、アイコンのタップ処理を別に生成する
		
			// The three handlers run the same check, so whichever hole is filled last starts
			// openQueenShelf.
			if (bQueenHoleSetFlg && bDevilHoleSetFlg && bAngelHoleSetFlg) {StartCoroutine("openQueenShelf");} // 3穴埋まったので、女王の棚をストリームに上げる
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(6, "Stg09"); // 会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
		} else if (bQueenHoleSetFlg == false) {
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(3, "Stg09"); // 会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
		}
	}
	private void devilHoleClick () {
		if (gameManagerObj.bItem2ChoiceFlg && bDevilHoleSetFlg == false) {
			AudioMng.instance.playSE("asDoorKeyOpentSE"); // SE
			bDevilHoleSetFlg = true;
			uisZmDevilHole.spriteName = "stg9_bg3ZmDevil_HoleBlockC"; // ズーム画面：ブロックセット状態へ変更
			if (goDevilHole) {uisDevilHole.spriteName = "stg9_bg3Devil_HoleBlockC";} // ベース画面：ブロックセット状態へ変更

			gameManagerObj.costItemIcon(gameManagerObj.item2IconObj, gameManagerObj.item2IconGbm); // アイテム使用状態
			
			Destroy(gameManagerObj.item2IconObj); gameManagerObj.item2IconObj = null; // 插入すると、アイテムはアイコンGUIから消える
			Destroy(gameManagerObj.goZmItem2); gameManagerObj.goZmItem2 = null; // ズーム画面用で使用しているオブジェクトを削除
			gameManagerObj.bItem2ChoiceFlg = false; // アイテムセレクトフラグをオフにすることにより、アイコンのタップ処理を別に生成する

			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(5, "Stg09"); // 会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号

			if (bQueenHoleSetFlg && bDevilHoleSetFlg && bAngelHoleSetFlg) {StartCoroutine("openQueenShelf");} // 3穴埋まったので、女王の棚をストリームに上げる
		} else if (bDevilHoleSetFlg == false) {
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(2, "Stg09"); // 会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
		}
	}
	private void angelHoleClick () {
		if (gameManagerObj.bItem3ChoiceFlg && bAngelHoleSetFlg == false) {
			AudioMng.instance.playSE("asDoorKeyOpentSE"); // SE
			bAngelHoleSetFlg = true;
			uisZmAngelHole.spriteName = "stg9_bg3ZmEngel_HoleBlockE"; // ズーム画面：ブロックセット状態へ変更
			if (goAngelHole) {uisAngelHole.spriteName = "stg9_bg3Engel_HoleBlockE";} // ベース画面：ブロックセット状態へ変更
			
			gameManagerObj.costItemIcon(gameManagerObj.item3IconObj, gameManagerObj.item3IconGbm); // アイテム使用状態
			
			Destroy(gameManagerObj.item3IconObj); gameManagerObj.item3IconObj = null; // 插入すると、アイテムはアイコンGUIから消える
			Destroy(gameManagerObj.goZmItem3); gameManagerObj.goZmItem3 = null; // ズーム画面用で使用しているオブジェクトを削除
			gameManagerObj.bItem3ChoiceFlg = false; // アイテムセレクトフラグをオフにすることにより、アイコンのタップ処理を別に生成する
			
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(7, "Stg09"); // 会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
		
			if (bQueenHoleSetFlg && bDevilHoleSetFlg && bAngelHoleSetFlg) {StartCoroutine("openQueenShelf");} // 3穴埋まったので、女王の棚をストリームに上げる
		} else if (bAngelHoleSetFlg == false) {
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(4, "Stg09"); // 会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
		}
	}
	
	//***************************************
	/*** View6専用 ***/
	//***************************************
	//***********************
	/*** 左下 女王の棚 ***/
	//***********************
	private System.Collections.IEnumerator openQueenShelf () { // Viewの外で処理する右棚の「演出」と「ロック」解除処理 ＋ 女王の棚処理
		// Unlocks the queen shelf once the third hole is filled. The footer locks at once, and the
		// talk from the hole click is ended after 0.5 s. One second later the three hole zooms are
		// closed through zoomEndClick. After 0.5 s more, the sparkle fades in over 0.8 s and out
		// over 0.8 s, and the footer is freed: 3.6 s in all.
		bMoveOKFlg = false; // Viewフッター操作不可
		// The lock goes off before any wait, so queenShelfClick accepts the shelf from this point
		// on.
		gameManagerObj.bLockOnQueenLockFlg = false; // ロック解除する
		yield return new WaitForSeconds(0.5f); //ここで会話「ストリームに傾く」スプライトが終了してしまうので、会話関数を追加
		// Ends the line that the filling hole click had just started.
		gameManagerObj.GCtalkingframemanager.EndTalking(); // 会話ストップ（終了）※注意してください
		yield return new WaitForSeconds(1f);
		
		// 一連のズーム画面終了処理
		zoomArr = new string[] {"1", "QueenTop"}; zoomEndClick(zoomArr); // 引数をセットしズーム演出を消す
		// Each close also runs the manager's base zoom close for that type, before this stage's
		// hole zoom object is destroyed.
		zoomArr = new string[] {"1", "DevilTop"}; zoomEndClick(zoomArr); // 引数をセットしズーム演出を消す
		zoomArr = new string[] {"1", "AngelTop"}; zoomEndClick(zoomArr); // 引数をセットしズーム演出を消す
		yield return new WaitForSeconds(0.5f);

		// 女王の棚の棚下にsparkle
		if (!goQueenShine) {
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/QueenUnderShine", typeof(GameObject)); // PrefabをLoadする
			goQueenShine = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
			gameManagerObj.ajustInstantiateObj (goQueenShine, gameManagerObj.goPanelView1, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
		}
		
		// A sparkle that already exists is reused. Either way it ends at alpha 0 here, and later
		// entries to View3 show it at full alpha.
		TweenAlpha.Begin (goQueenShine, 0.8f, 1); // 表示
		yield return new WaitForSeconds(0.8f);
		TweenAlpha.Begin (goQueenShine, 0.8f, 0); // 非表示
		yield return new WaitForSeconds(0.8f);
		
		// Until this line, footerViewChangeClick returns at once.
		bMoveOKFlg = true; // Viewフッター操作開始
	}

	//***********************
	/*** Doorのクリア演出 クリア時かどうか判定 ***/
	// クリア判定をする処理 ※クリア演出時にDoorをクリックされるとview1に移動するので、消去処理を入れる
	//***********************
	private System.Collections.IEnumerator view6DoorClick () {
		// Door in View6. With the crystal (item 7) chosen, the choice is cleared, the icon is
		// spent and the manager's useCrystal coroutine starts at (0, -177, 0). After 4 s the icon
		// and zoom item are destroyed, the stage is flagged clear and talk 13 starts. Without the
		// crystal, the manager's usual door handling runs. Being an IEnumerator, this does
		// anything only when started as a coroutine.
		if (gameManagerObj.bItem7ChoiceFlg) { //　▼クリア演出はこちら　※クリア演出
			// Cleared before the 4 s wait, so a second door tap during the clear takes the other
			// branch.
			gameManagerObj.bItem7ChoiceFlg = false; // Closeしてもセット演出が出ないようにしておく
			
			// アイテム 演出で使用しているアイテムを消すので、in状態の場合左下アイテムは、skipさせて消去させる
			gameManagerObj.costItemIcon(gameManagerObj.item7IconObj, gameManagerObj.item7IconGbm);
			
			// アイテム 雪の結晶 左上にセットする演出
			gameManagerObj.StartCoroutine("useCrystal", new Vector3(0f, -177f, 0f));
			// The icon and zoom crystal are destroyed only after this wait, while useCrystal runs
			// on the manager.
			yield return new WaitForSeconds(4f);
			Destroy(gameManagerObj.item7IconObj); gameManagerObj.item7IconObj = null; // 雪の結晶
			Destroy(gameManagerObj.goZmItem7); gameManagerObj.goZmItem7 = null; // 雪の結晶
			Resources.UnloadUnusedAssets(); // Asset GCメモリ解放
			// The flag is set before the clear line starts.
			gameManagerObj.bStageClearFlg = true; // ステージクリア
			gameManagerObj.GCtalkingframemanager.StartTalking(13); // 会話スタート ステージクリア
		} else { // ▼クリア演出ではない時→次の棚へ
			gameManagerObj.baseView6DoorClick (); // GameManagerスクリプトの呼び出し
		}
	}
	
	//***********************
	/*** カーテンをタップ ***/
	//***********************
	private void curtainClick () {
		// Curtain, View7 door, lake and crystal taps are left entirely to the manager.
		gameManagerObj.baseCurtainClick (); // GameManagerスクリプトの呼び出し
	}
	
	//***************************************
	/*** View7専用 ***/
	//***************************************
	//***********************
	/*** 3Dタッチで来た方のドアをタップ ***/
	//***********************
	private void view7Click () {
		gameManagerObj.baseView7Click (); // 共通部品クラスの関数を呼びます。
	}
	
	//***************************************
	/*** 湖 ***/
	//***************************************
	private void lakeClick () {
		gameManagerObj.baseLakeClick (); // GameManagerスクリプトの呼び出し
	}
	
	//***************************************
	/*** 雪の結晶 ***/
	//***************************************
	private void crystalClick () {
		gameManagerObj.baseCrystalClick (); // GameManagerスクリプトの呼び出し
	}
	
	//***********************
	/*** 雪の結晶ズーム（押し順）演出 ***/
	//***********************
	private System.Collections.IEnumerator crystalShineInOrder () { // ズーム演出
		// Plays the colour order for the current round. It waits fFirsrIntervalTime, zeroes the
		// tap index and makes a new 7-slot spriteArr. It then flashes the buttons one by one,
		// storing each flashed sprite in the next slot, and keeps the taps shut for the whole
		// show. Round 0 flashes 5 buttons, round 1 six and round 2 seven; any other round does
		// nothing after the reset.
		yield return new WaitForSeconds(fFirsrIntervalTime);
		// Zeroed after the lead-in wait, not before it. A ChangeOnOffSprite still running from the
		// last tap of the previous round therefore finishes its increment first.
		iCrystalTapCount = 0;
		
		// 配列の要素数を指定
		spriteArr = new UISprite[7];
		
		if (iCrystalTapStep == 0) {
			AudioMng.instance.playSE("asCrystalSE"); // SE
			// Taps stay shut from the first flash to the last.
			bCrystalTapOKFlg = false;
			
			uisCrystalGreen.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalGreen.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			// Each colour is stored after its flash, so slot 0 holds the first colour shown and
			// the slot order is the order the player must repeat.
			spriteArr[0] = uisCrystalGreen;
			
			AudioMng.instance.playSE("asCrystalSE"); // SE
			uisCrystalGreen.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalGreen.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[1] = uisCrystalGreen;
			
			AudioMng.instance.playSE("asCrystalSE"); // SE
			uisCrystalRed.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalRed.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[2] = uisCrystalRed;
			
			AudioMng.instance.playSE("asCrystalSE"); // SE
			uisCrystalBlue.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalBlue.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[3] = uisCrystalBlue;

			AudioMng.instance.playSE("asCrystalSE"); // SE
			uisCrystalYellow.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalYellow.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[4] = uisCrystalYellow;
			
			// Taps open only after the last flash, with the tap index at 0 and this round's slots
			// filled.
			bCrystalTapOKFlg = true;
		} else if (iCrystalTapStep == 1) {
			// Round 1 has six flashes with the same timing; blue appears twice in a row as two
			// separate flashes.
			AudioMng.instance.playSE("asCrystalSE"); // SE
			bCrystalTapOKFlg = false;

			uisCrystalYellow.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalYellow.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[0] = uisCrystalYellow;
			
			AudioMng.instance.playSE("asCrystalSE"); // SE
			uisCrystalGreen.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalGreen.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[1] = uisCrystalGreen;
			
			AudioMng.instance.playSE("asCrystalSE"); // SE
			uisCrystalBlue.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalBlue.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[2] = uisCrystalBlue;
			
			AudioMng.instance.playSE("asCrystalSE"); // SE
			uisCrystalBlue.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalBlue.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[3] = uisCrystalBlue;
			
			AudioMng.instance.playSE("asCrystalSE"); // SE
			uisCrystalRed.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalRed.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[4] = uisCrystalRed;

			AudioMng.instance.playSE("asCrystalSE"); // SE
			uisCrystalGreen.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalGreen.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[5] = uisCrystalGreen;

			bCrystalTapOKFlg = true;
		} else if (iCrystalTapStep == 2) {
			// Round 2 has seven flashes and fills every slot of spriteArr.
			AudioMng.instance.playSE("asCrystalSE"); // SE
			bCrystalTapOKFlg = false;

			uisCrystalBlue.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalBlue.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[0] = uisCrystalBlue;
			
			AudioMng.instance.playSE("asCrystalSE"); // SE
			uisCrystalRed.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalRed.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[1] = uisCrystalRed;
			
			AudioMng.instance.playSE("asCrystalSE"); // SE
			uisCrystalYellow.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalYellow.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[2] = uisCrystalYellow;
			
			AudioMng.instance.playSE("asCrystalSE"); // SE
			uisCrystalGreen.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalGreen.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[3] = uisCrystalGreen;
			
			AudioMng.instance.playSE("asCrystalSE"); // SE
			uisCrystalYellow.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalYellow.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[4] = uisCrystalYellow;
			
			AudioMng.instance.playSE("asCrystalSE"); // SE
			uisCrystalBlue.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalBlue.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[5] = uisCrystalBlue;

			AudioMng.instance.playSE("asCrystalSE"); // SE
			uisCrystalRed.enabled = true;
			yield return new WaitForSeconds(fIntervalTime);
			uisCrystalRed.enabled = false;
			yield return new WaitForSeconds(fIntervalTime);
			spriteArr[6] = uisCrystalRed;
			
			bCrystalTapOKFlg = true;
		}
	}
	
	/// <summary>
	/// Handles a colour button tap; colorNo is the digit the button sends. Taps are ignored while
	/// the gate is shut. Otherwise the round's answer is chosen, the digit is appended, and it is
	/// compared with the answer digit at iCrystalTapCount. A wrong digit starts the miss reset, a
	/// digit that completes the answer moves to the next round, and any other right digit only
	/// flashes its button.
	/// </summary>
	private void colorCrystalClick (string colorNo) {
		if (bCrystalTapOKFlg == false) {return;} // タップ演出中はタップ送らない
		// The tap sound plays for each accepted tap, right or wrong.
		AudioMng.instance.playSE("asCrystalSE"); // SE

		//本文処理
		if (iCrystalTapStep == 0) {
			// If the round is not 0 to 2, correctString keeps its last value. The gate is shut at
			// round 3, so such taps stop above.
			correctString = strCrystalTap1st;
		} else if (iCrystalTapStep == 1) {
			correctString = strCrystalTap2nd;
		} else if (iCrystalTapStep == 2) {
			correctString = strCrystalTap3rd;
		}
		
		// ミスの場合
		if (iCrystalTapCount >= correctString.Length) {
			// A tap beyond the answer's length is a miss, caught before the index is used, which
			// keeps Substring in range.
			StartCoroutine("missColorCrystalClick");
			return;
		}

		strTap += colorNo; // 入力された文字を代入
		// Example for round 0 with answer 22314. Taps 2, 2 and 3 give strTap 223, and the tap
		// index reaches 3 when the third flash ends, so the fourth tap is compared with the fourth
		// digit.
		correctNo = correctString.Substring(iCrystalTapCount, 1); // 正解文字取得
		
		// The first test catches any wrong digit. The whole-string test can pass only on the
		// round's last tap, because every earlier digit had to match to get this far. The last
		// branch is a right digit mid-round, which only lights the button.
		if (correctNo != colorNo) { // 不正解の場合
			// 不正解
			StartCoroutine("missColorCrystalClick");
		} else if (correctString == strTap) { // 正解の場合
			// 正解
			AudioMng.instance.playSE("asItemGetSE"); // SE
			// The round moves on before the flash and the next show start, so the new show plays
			// the next order. ChangeOnOffSprite still lights its slot in the current spriteArr,
			// because the show replaces the array only after its 1 s lead-in.
			iCrystalTapStep++; // 小結晶ズーム段階進める
			// 前のChangeOnOffSpriteと同時で処理が入る場合がある為、はじめに処理を持ってくる
			StartCoroutine("ChangeOnOffSprite");
			
			// With strTap empty, ChangeOnOffSprite leaves the taps shut when its flash ends; the
			// next show opens them.
			strTap = ""; // 初期化
			fFirsrIntervalTime = 1f; // ファーストインターバルタイム
			// After the third round the gate is shut and the crack plays instead of another show.
			// After rounds 1 and 2 the next order is shown.
			if (iCrystalTapStep == 3) {
				bCrystalTapOKFlg = false;
				StartCoroutine("crackCrystal"); // ひび割れ演出に進む
			} else {StartCoroutine("crystalShineInOrder");} // 次の段階の押し順演出
		} else if (correctNo == colorNo) { // 正解の場合
			// 演出処理だけ入れて、鍵を開ける処理は入れない
			StartCoroutine("ChangeOnOffSprite");
		}
	}
	// 雪の結晶にヒビが入る演出
	private System.Collections.IEnumerator crackCrystal () { // ズーム演出
		// Crack sequence after the third round. After 0.7 s it sets bCrystalBreakFlg, adds the
		// crack image and plays the break sound. After 0.3 s more, the manager's whole crystal is
		// removed, block C appears on the zoom panel and the crack shows Break2. After another 0.3
		// s it shows Break3 and the colour buttons are destroyed: 1.3 s in all.
		yield return new WaitForSeconds(0.7f);
		// Set before anything else, so a Crystal zoom opened from here on shows the cracked state.
		bCrystalBreakFlg = true; // 窓ひび割れフラグON
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/CrystalCrack", typeof(GameObject)); // PrefabをLoadする
		goCrackCrystal = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
		gameManagerObj.ajustInstantiateObj (goCrackCrystal, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
		uisCrackCrystal = (UISprite)goCrackCrystal.GetComponent ("UISprite"); // UISpriteコンポーネントを入れ込む
		
		AudioMng.instance.playSE("asBreakSE"); // SE
		yield return new WaitForSeconds(0.3f);
		Destroy (gameManagerObj.goZmCrystal); gameManagerObj.goZmCrystal = null; //一応個別消去処理を入れておく
		
		// 雪の塊Cの生成
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/SnowBlockC", typeof(GameObject)); // PrefabをLoadする
		// Block C is spawned directly here, without the existence check that zoomStartClick uses.
		goSnowBlockC = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
		gameManagerObj.ajustInstantiateObj (goSnowBlockC, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
		uisCrackCrystal.spriteName = "stg9_bg7ZmCrystal_Break2";
		
		yield return new WaitForSeconds(0.3f);
		// Break3 is the frame that later Crystal zooms jump straight to.
		uisCrackCrystal.spriteName = "stg9_bg7ZmCrystal_Break3";
		Destroy (goCrystalBlue); goCrystalBlue = null;
		Destroy (goCrystalGreen); goCrystalGreen = null;
		Destroy (goCrystalRed); goCrystalRed = null;
		Destroy (goCrystalYellow); goCrystalYellow = null;
	}
	
	//****************************************
	/*** ボタンが光る演出 ***/
	//****************************************
	private System.Collections.IEnumerator ChangeOnOffSprite () { // ズーム演出
		// Lights the sprite in slot iCrystalTapCount for 0.3 s, leaves it off for 0.3 s, then
		// reopens the taps per the note below and moves the index on by one. Taps are shut for the
		// full 0.6 s, so the next tap sees the updated index.
		bCrystalTapOKFlg = false;
		
		spriteArr[iCrystalTapCount].enabled = true;
		yield return new WaitForSeconds(0.3f);
		spriteArr[iCrystalTapCount].enabled = false;
		// The same slot is read at both ends of the flash, since the index changes only at the
		// end.
		yield return new WaitForSeconds(0.3f);
		
		// Taps come back only while an order is being entered: after its last tap (strTap is
		// then empty) they wait for the next order's show, or stay off for the crack.
		bCrystalTapOKFlg = strTap != "";
		// Runs in the same step as the gate line, with no yield between them.
		iCrystalTapCount++;
	}
	
	//****************************************
	/*** 間違えたスプライトを入力した ***/
	//****************************************
	private System.Collections.IEnumerator missColorCrystalClick () {

		// Wrong tap: plays the miss sound, flashes the shared red overlay on the zoom panel for
		// 0.25 s, then closes the Crystal zoom. The close resets the round to 0 and destroys the
		// buttons.
		AudioMng.instance.playSE("asMissSE"); // ★
		// 赤に点滅
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/Red", typeof(GameObject)); // PrefabをLoadする
		gameManagerObj.goRed = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
		// The overlay is the manager's goRed, placed on the zoom panel and destroyed after the
		// wait.
		gameManagerObj.ajustInstantiateObj (gameManagerObj.goRed, gameManagerObj.goPanelZoom, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
		
		yield return new WaitForSeconds(0.25f);
		Destroy (gameManagerObj.goRed); gameManagerObj.goRed = null;
		
		//全てリセット
		zoomArr = new string[] {"1", "Crystal"}; // 引数をセットする
		// Only zoomEndClick is called here, so the puzzle starts again from round 0 the next time
		// the Crystal zoom is opened.
		zoomEndClick (zoomArr); // これ以下にステージ独自処理
	}
	
	//***********************
	/*** 左下右ロック操作 開錠 ***/
	//***********************
	private void inputLockRightPanel (string[] argumentArr) {
		// Digit entry on the angel lock. If the angel lock is already off, the tap opens the shelf
		// instead. Otherwise the manager applies the entry against strLockWordRight, and the four
		// current digits are joined into strLockTextRight. A match plays the unlock line and
		// sound, clears the lock flag, hides the lock, sets the cover open and spawns block I.
		if (!gameManagerObj.bLockOnAngelLockFlg) { // 棚がOpenしていない場合は、棚のOpen操作をする
			angelShelfClick ("Open");
		} else {
			gameManagerObj.baseInputLockRightPanel (argumentArr, strLockWordRight); // 右ロックパネル押下時の処理
			// Each digit is turned to text and joined in order. Digits 0, 2, 0 and 3 give 0203,
			// which equals strLockWordRight and unlocks the shelf.
			gameManagerObj.strLockTextRight = gameManagerObj.iLockNumberRight1.ToString() + gameManagerObj.iLockNumberRight2.ToString() + gameManagerObj.iLockNumberRight3.ToString() + gameManagerObj.iLockNumberRight4.ToString(); // ロックの解放番号を一時的に格納
			
			// ロックナンバーと合致した場合
			if (strLockWordRight == gameManagerObj.strLockTextRight) {
				// 前プロジェクトでは会話のインターバルが無かったが、分けて会話を入れてみる
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo(15, "Common"); // 会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
				AudioMng.instance.playSE("asDoorKeyOpentSE"); // SE
			
				// With the flag off, later taps on this panel go to angelShelfClick Open, and
				// locked-shelf taps stop giving the locked line.
				gameManagerObj.bLockOnAngelLockFlg = false; // ロック解除されたので、ロック解除フラグをOFFにする
				AudioMng.instance.playSE("asDoorKeyOpentSE"); // SE
				
				// ロックの錠を開けたら、SetActive(false)でズーム画面を非表示にする iPad3GS用
				goZmLockOnAngel.SetActive (false);
				// The cover shows open because the drawer is treated as opened by the unlock
				// itself.
				gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen"; // 棚オープン状態にする
			
				// 雪の塊Iの生成
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage9/SnowBlockI", typeof(GameObject)); // PrefabをLoadする
				goSnowBlockI = (GameObject) Instantiate(gameManagerObj.goLoadPrefab, transform.position , transform.rotation); // オブジェクトを出現
				gameManagerObj.ajustInstantiateObj (goSnowBlockI, gameManagerObj.goPanelView1, new Vector3(0f, 0f, 0f)); // オブジェクトの座標、角度を調整する
			}
		}
	}
	
	//***********************
	/*** ニックスのオバケ誘導部分 ***/
	//***********************
	private void talkNics () {
		// Plays the zoom sound and main talk 8; nothing else in the stage changes.
		AudioMng.instance.playSE("asZoomSE"); // SE
		gameManagerObj.GCtalkingframemanager.StartTalking(8); // 会話スタート：引数の数は会話して、会話時に出てくる言葉が入っているデータベースの番号
	}
}
