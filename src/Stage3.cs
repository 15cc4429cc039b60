/*
 * Runs the third stage of a tap-driven puzzle scene. Awake and Start set up shared GameManager
 * state. UI callbacks (footer view changes, zoom open and close, item pickups, shelf locks, the
 * View6 door) each hand off to a GameManager base* method and then add or remove this stage's own
 * objects. Those objects are loaded from Resources prefabs, parented through ajustInstantiateObj,
 * held in fields, and destroyed and nulled when the view or zoom changes. Two four-digit locks
 * guard two shelves, each holding one crystal half; coalescenceCrystal joins the halves into
 * Item3, and using Item3 at the View6 door sets the stage-clear flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Awake reads GameManager from this same GameObject and calls it without a null check, so the
/// component must sit beside this one.
/// </summary>
public class Stage3 : MonoBehaviour {

	/// <summary>
	/// Set in Awake to the root object of this GameObject's hierarchy.
	/// </summary>
	protected GameObject masterObj;
	/// <summary>
	/// Nearly every method here dereferences this, so it must be assigned in Awake before any
	/// callback can fire.
	/// </summary>
	protected GameManager gameManagerObj;

	GameObject goSnowCrystal; // スノークリスタル
	GameObject goZmParticle; // ズームパーティクル
	GameObject goKira; // きらきら
	/// <summary>
	/// The four colour crystals exist only while the "Crystal" zoom is open. zoomStartClick creates
	/// them, and zoomEndClick or zmObjAllNoneActive destroys them.
	/// </summary>
	GameObject goCrystalBlue; // ズームクリスタル青
	GameObject goCrystalGreen; // ズームクリスタル緑
	GameObject goCrystalRed; // ズームクリスタル赤
	GameObject goCrystalYellow; // ズームクリスタル黄
	/// <summary>
	/// The lock panel is created on the first DevilUnder or AngelUnder zoom. After that it is only
	/// hidden and shown with SetActive, which keeps its digit sprites. zoomEndClick for that zoom
	/// type destroys it and nulls the field.
	/// </summary>
	GameObject goZmLockOnDevil; // ズーム鍵の悪魔棚
	GameObject goZmLockOnAngel; // ズーム鍵の天使棚
	/// <summary>
	/// Crystal halves are parented under the shelf zooms (goZmDevilUnder and goZmAngelUnder). They
	/// exist only while a shelf is open and its half has not been picked up.
	/// </summary>
	GameObject goCrystalOrangeLeft; // ズームクリスタル橙左
	GameObject goCrystalOrangeRight; // ズームクリスタル橙右
	/// <summary>
	/// The four lights belong to View4. They are created on entering View4, or when a zoom closes
	/// while panelViewNumber is 4. They are destroyed on moving to View3 or View5 and at the start
	/// of every zoom.
	/// </summary>
	GameObject goLight1; // Stage3専用 光1
	GameObject goLight2; // Stage3専用 光2
	GameObject goLight3; // Stage3専用 光3
	GameObject goLight4; // Stage3専用 光4

	/// <summary>
	/// Only footerViewChangeClick reads this flag. While it is false, every footer view change is
	/// ignored before anything else runs.
	/// </summary>
	bool bMoveOKFlg = true; // シーン遷移処理中をtrueにするフラグ(連打対策.)
	bool bView6TalkFlg = false; // View6の会話終了フラグ
	/// <summary>
	/// True only while the Item1 zoom opened by zoomStartClick is showing. coalescenceCrystal reads
	/// it to tell which half is on screen. itemGet, zoomEndClick and coalescenceCrystal reset both
	/// flags to false.
	/// </summary>
	bool bItem1ZoomFlg = false; // Itemズーム中.
	bool bItem2ZoomFlg = false; // Itemズーム中.

	/// <summary>
	/// Each lock is compared against the concatenation of its four digit fields. For example,
	/// digits 7, 5, 4, 9 build "7549", which equals this word and unlocks the devil shelf. Each
	/// word is also passed to its baseInputLock*Panel call.
	/// </summary>
	string strLockWordLeft = "7549"; // 解除ワード
	string strLockWordRight = "4268"; // 解除ワード

	// タップ.
	string[] zoomArr;

	// ズームループ用配列.
	int[] puzzleNumArr;

	/// <summary>
	/// baseAwake runs here, before Start calls baseStart. The stage number 3 is written both to the
	/// static GameinfoScript field and to the manager's instance field.
	/// </summary>
	void Awake () {
		masterObj = gameObject.transform.root.gameObject;
		gameManagerObj = gameObject.GetComponent<GameManager>();
		gameManagerObj.baseAwake();
		
		// Any code that reads challengeStageNum sees 3 from this Awake onward, because the field
		// is static.
		GameinfoScript.challengeStageNum = 3;
		gameManagerObj.iChalengeStage = 3;
	}

	/// <summary>
	/// Configures hints, finds the View1 panel and its children, locks both shelves, and clears
	/// every ending flag.
	/// </summary>
	void Start () {
		gameManagerObj.baseStart();
		gameManagerObj.iHintMaxPage = 2; // ゲーム上のヒントページ数.
		gameManagerObj.iHintStartIndex = 7; // ゲーム上のヒント0番始まりなので-1しておくこと.

		gameManagerObj.keyFlg = true; // シーン1以降はキーフラグをtrueにしておく.

		// View1始め.
		gameManagerObj.goPanelView1 = gameManagerObj.goUIPanel.transform.FindChild("View1").gameObject;
		// FindChild returns null when the child is missing, so a renamed "View1", "Bag" or "Door"
		// object makes the .gameObject access throw.
		gameManagerObj.goBag = gameManagerObj.goPanelView1.transform.FindChild("Bag").gameObject;
		gameManagerObj.goDoor = gameManagerObj.goPanelView1.transform.FindChild("Door").gameObject;

		// ロックフラグ.
		gameManagerObj.bLockOnDevilLockFlg = true; // テクスチャ2のロック番号選択画面.
		gameManagerObj.bLockOnAngelLockFlg = true; // テクスチャ2のロック番号選択画面.

		// エンディング発生フラグ.
		GameinfoScript.bBadEndFlg = false;
		// All four ending flags are cleared on every start of this stage, so a flag set in an
		// earlier play does not carry into this one.
		GameinfoScript.bNomalEnd1Flg = false; // ノーマルエンディング最終シーン.
		GameinfoScript.bNomalEnd2Flg = false; // ノーマルエンディング最終シーン.
		GameinfoScript.bTrueEndFlg = false; // トゥルーエンディングフラグ.
	}

	// Update is called once per frame
	void Update () {
	}

	// フッター部分のページ（View）切り替え用メソッド.
	void footerViewChangeClick(int paramViewNumber) {
		if(!bMoveOKFlg) return; // シーン遷移処理中は移動せずにリターンする（連打対策）
		// The base handler runs first for every number. Numbers outside 1 to 7 get no
		// stage-specific work after it.
		gameManagerObj.baseFooterViewChangeClick(paramViewNumber);
		// Each branch calls view*CommonObjDestroy for the two neighbouring views, wrapping 7 to 1.
		// For example, view 1 clears 2 and 7, view 4 clears 3 and 5, and view 7 clears 1 and 6.
		if(paramViewNumber == 1) {
			gameManagerObj.view2CommonObjDestroy();
			gameManagerObj.view7CommonObjDestroy();
			// Only View1 gives the background a handler name ("zoomText"). Every other view clears
			// it.
			gameManagerObj.gbmBg.functionName = "zoomText";
		} else if(paramViewNumber == 2) {
			// Unity's bool conversion is false for both null and destroyed objects, so these
			// checks skip references that are already gone.
			if(gameManagerObj.goLeftLock) {
				Destroy(gameManagerObj.goLeftLock);
				gameManagerObj.goLeftLock = null;
			}
			if(gameManagerObj.goRightLock) {
				Destroy(gameManagerObj.goRightLock);
				gameManagerObj.goRightLock = null;
			}
			gameManagerObj.view1CommonObjDestroy();
			gameManagerObj.view3CommonObjDestroy();
			gameManagerObj.gbmBg.functionName = string.Empty;
		} else if(paramViewNumber == 3) {
			// Coming back from View4 to View3 removes the four View4 lights.
			if(goLight1) {
				Destroy(goLight1);
				goLight1 = null;
			}
			if(goLight2) {
				Destroy(goLight2);
				goLight2 = null;
			}
			if(goLight3) {
				Destroy(goLight3);
				goLight3 = null;
			}
			if(goLight4) {
				Destroy(goLight4);
				goLight4 = null;
			}
			// View2→View3へ切り替わる場合にインスタンスを生成する.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View3/DevilLock", typeof(GameObject));
			gameManagerObj.goLeftLock = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			// Both lock objects go under the View1 panel at zero offset. Entering View2 or View4
			// destroys them again.
			gameManagerObj.ajustInstantiateObj(gameManagerObj.goLeftLock, gameManagerObj.goPanelView1, new Vector3 (0f, 0f, 0f)); // Panel1直下に配置.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View3/AngelLock", typeof(GameObject));
			gameManagerObj.goRightLock = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(gameManagerObj.goRightLock, gameManagerObj.goPanelView1, new Vector3 (0f, 0f, 0f)); // Panel1直下に配置.

			gameManagerObj.view2CommonObjDestroy();
			gameManagerObj.view4CommonObjDestroy();
			gameManagerObj.gbmBg.functionName = string.Empty;
		} else if(paramViewNumber == 4) {
			if(gameManagerObj.goLeftLock) {
				Destroy(gameManagerObj.goLeftLock);
				gameManagerObj.goLeftLock = null;
			}
			if(gameManagerObj.goRightLock) {
				Destroy(gameManagerObj.goRightLock);
				gameManagerObj.goRightLock = null;
			}
			// The gallery item made in View5 is removed on stepping back to View4.
			if(gameManagerObj.goGalleryItem) {
				Destroy(gameManagerObj.goGalleryItem);
				gameManagerObj.goGalleryItem = null;
			}
			gameManagerObj.view3CommonObjDestroy();
			gameManagerObj.view5CommonObjDestroy();
			gameManagerObj.gbmBg.functionName = string.Empty;

			// Light.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/Light1", typeof(GameObject));
			goLight1 = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goLight1, gameManagerObj.goPanelView1, new Vector3 (0f, 0f, 0f)); // Panel1直下に配置.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/Light2", typeof(GameObject));
			goLight2 = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goLight2, gameManagerObj.goPanelView1, new Vector3 (0f, 0f, 0f)); // Panel1直下に配置.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/Light3", typeof(GameObject));
			goLight3 = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goLight3, gameManagerObj.goPanelView1, new Vector3 (0f, 0f, 0f)); // Panel1直下に配置.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/Light4", typeof(GameObject));
			goLight4 = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goLight4, gameManagerObj.goPanelView1, new Vector3 (0f, 0f, 0f)); // Panel1直下に配置.
		} else if(paramViewNumber == 5) {
			if(goLight1) {
				Destroy(goLight1);
				goLight1 = null;
			}
			if(goLight2) {
				Destroy(goLight2);
				goLight2 = null;
			}
			if(goLight3) {
				Destroy(goLight3);
				goLight3 = null;
			}
			if(goLight4) {
				Destroy(goLight4);
				goLight4 = null;
			}
			gameManagerObj.view4CommonObjDestroy();
			gameManagerObj.view6CommonObjDestroy();
			gameManagerObj.gbmBg.functionName = string.Empty;

			// PlayerPrefs.GetInt returns 0 for a missing key, so the card appears until
			// "iGalleryNo03" holds 1. The goGalleryItem check stops a second card on re-entry.
			if (PlayerPrefs.GetInt ("iGalleryNo03") != 1 && !gameManagerObj.goGalleryItem) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/GalleryCard", typeof(GameObject));
				gameManagerObj.goGalleryItem = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(gameManagerObj.goGalleryItem, gameManagerObj.goPanelView1, new Vector3 (0f, 0f, 0f)); // Panel1直下に配置.
			}
		} else if(paramViewNumber == 6) {
			// Leaving View5 toward View6 removes the gallery card, so only View5 ever shows it.
			if(gameManagerObj.goGalleryItem) {
				Destroy(gameManagerObj.goGalleryItem);
				gameManagerObj.goGalleryItem = null;
			}
			gameManagerObj.view5CommonObjDestroy();
			gameManagerObj.view7CommonObjDestroy();
			gameManagerObj.gbmBg.functionName = string.Empty;
		} else if(paramViewNumber == 7) {
			// View7 only clears the common objects of Views 1 and 6 and resets the background
			// handler.
			gameManagerObj.view1CommonObjDestroy();
			gameManagerObj.view6CommonObjDestroy();
			gameManagerObj.gbmBg.functionName = string.Empty;
		}
	}

	// Door（ドア）プッシュ時に呼ばれるメソッド.
	void doorClick() {
		gameManagerObj.baseDoorClick();
	}

	// 持ち物画面内のなにかをクリックしたとき.
	void itemGet(string itemType) {
		
		// Both zoom flags are cleared first, so an earlier zoom state cannot trigger
		// coalescenceCrystal after a new pickup.
		bItem1ZoomFlg = false;
		bItem2ZoomFlg = false;
		if(itemType == "Item1") {
			// Returning here skips baseItemGet, the follow-up zoom and the sound, so tapping an
			// owned item does nothing.
			if(gameManagerObj.item1GetFlg) return; // 既に所持済みならアイテム取得させない.
			gameManagerObj.iconSpriteName = "Iconitem_stg3_SnowCrystalOrangeLeft";
			// After pickup, tapping the zoomed Item1 image calls coalescenceCrystal, which tries
			// to combine it with the chosen Item2.
			gameManagerObj.gbmZmItem1.functionName = "coalescenceCrystal";
			gameManagerObj.gbmZmItem1.intArgument = 0;
			gameManagerObj.gbmZmItem1.strArgument = string.Empty;
		} else if(itemType == "Item2") {
			if(gameManagerObj.item2GetFlg) return; // 既に所持済みならアイテム取得させない.
			gameManagerObj.iconSpriteName = "Iconitem_stg3_SnowCrystalOrangeRight";
			gameManagerObj.gbmZmItem2.functionName = "coalescenceCrystal";
			gameManagerObj.gbmZmItem2.intArgument = 0;
			gameManagerObj.gbmZmItem2.strArgument = string.Empty;
		} else if(itemType == "Item3") {
			if(gameManagerObj.item3GetFlg) return; // 既に所持済みならアイテム取得させない.
			// Item3 only gets an icon here. Its zoom is opened by coalescenceCrystal after this
			// call returns.
			gameManagerObj.iconSpriteName = "Iconitem_stg3_SnowCrystalOrange";
		}
		// Any itemType other than Item1 to Item3 reaches this call with whatever icon name was set
		// last.
		gameManagerObj.baseItemGet(itemType, gameManagerObj.iconSpriteName);

		// つぎに表示するズーム画面（テキスト含む）を登録しておく.
		if(itemType == "Item1") {
			// 持ち物のアイテム（ゲット）を拡大表示.
			zoomArr = new string[]{"1", "DevilUnder"}; // zoomStartClickへ渡す文字列.
			// zoomStartClick creates goZmLockOnDevil if it does not exist yet, which keeps the
			// SetActive call below from hitting null. Its zmObjAllNoneActive step also destroys
			// the crystal half shown in the shelf, so the shelf reopens empty and set to close on
			// the next tap.
			zoomStartClick(zoomArr);
			gameManagerObj.uisZmDevilUnderCover.spriteName = "bg3_ZmShelfOpen";
			gameManagerObj.gbmZmDevilUnder.strArgument = "Close";
			goZmLockOnDevil.SetActive(false);
		} else if(itemType == "Item2") {
			// 持ち物のアイテム（ゲット）を拡大表示.
			zoomArr = new string[]{"1", "AngelUnder"}; // zoomStartClickへ渡す文字列.
			zoomStartClick(zoomArr);
			gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen";
			gameManagerObj.gbmZmAngelUnder.strArgument = "Close";
			goZmLockOnAngel.SetActive(false);
		}

		// SE再生.
		AudioMng.instance.playSE("asItemGetSE");
	}

	// 持ち物画面内のアイテムをクリックしてハイライトONになったとき.
	void itemChoiceOn(string[] argumentArr) {
		// int.Parse throws FormatException on a non-numeric first element. An array shorter than
		// two elements throws IndexOutOfRangeException.
		int iZoomNumber = int.Parse(argumentArr[0]);
		string getItemType = argumentArr[1];
		// Both branches are empty, so only baseItemChoiceOn has an effect. iZoomNumber is parsed but
		// not used.
		if(bItem1ZoomFlg && getItemType == "Item2") {
		} else if(bItem2ZoomFlg && getItemType == "Item1") {
		}
		// The base method receives the full argument array.
		gameManagerObj.baseItemChoiceOn(argumentArr);
	}

	// クリスタルを合わせる.
	void coalescenceCrystal() {
		// ゲットしているアイテムをクリックしたときのみ動作する.
		if((bItem1ZoomFlg && gameManagerObj.bItem2ChoiceFlg) || (bItem2ZoomFlg && gameManagerObj.bItem1ChoiceFlg && !gameManagerObj.item3GetFlg)) {
			// Reached only while Item1 is zoomed and Item2 is chosen, or while Item2 is zoomed,
			// Item1 is chosen and Item3 is not yet owned.
			string[] argArr;
			if(bItem1ZoomFlg) {
				argArr = new string[]{"1", "Item1"}; // zoomEndClickへ渡す文字列.
				// The current item zoom closes first. With the item already owned, zoomEndClick
				// does no shelf work, leaving only its base call and the View4 light rebuild.
				zoomEndClick(argArr);
			} else if(bItem2ZoomFlg) {
				argArr = new string[]{"1", "Item2"}; // zoomEndClickへ渡す文字列.
				zoomEndClick(argArr);
			}
			// Both flags are cleared so a later tap on either half cannot start a second
			// combination.
			bItem1ZoomFlg = false;
			bItem2ZoomFlg = false;
			// アイテムの採用を消す処理（インベントリ内アイテム画像のハイライト、チェック解除）
			gameManagerObj.costItemIcon(gameManagerObj.item1IconObj, gameManagerObj.item1IconGbm);
			// Both halves lose their highlight through costItemIcon before their inventory and
			// zoom objects are destroyed. The GameManager references are nulled so nothing reads a
			// dead object.
			gameManagerObj.costItemIcon(gameManagerObj.item2IconObj, gameManagerObj.item2IconGbm);
			// アイテムを消す処理（インベントリ内のアイテム消去、ズーム表示の画像消去）
			Destroy(gameManagerObj.item1IconObj); // インベントリアイテム.
			gameManagerObj.item1IconObj = null; // インベントリアイテム.
			Destroy(gameManagerObj.goZmItem1); // ズーム表示.
			gameManagerObj.goZmItem1 = null; // ズーム表示.
			Destroy(gameManagerObj.item2IconObj); // インベントリアイテム.
			gameManagerObj.item2IconObj = null; // インベントリアイテム.
			Destroy(gameManagerObj.goZmItem2); // ズーム表示.
			gameManagerObj.goZmItem2 = null; // ズーム表示.
			// Unused assets are freed once both halves are gone.
			Resources.UnloadUnusedAssets ();
			// ゲットアイテムの入手.
			itemGet ("Item3");
			// アイテムを持つ処理（インベントリ内のアイテム表示、ズーム表示画像のインスタンス生成）
			argArr = new string[]{"1", "Item3"}; // zoomStartClickへ渡す文字列.
			// itemGet("Item3") only registers the icon and plays the sound. This call then shows
			// the combined crystal in its zoom with talk index 11.
			zoomStartClick(argArr);
			
			// SE再生.
			AudioMng.instance.playSE("asItemGetSE");
		}
	}

	//***************************
	// ズーム用
	//***************************
	void zoomStartClick(string[] argumentArr) {
		// Light破棄.
		if(goLight1) {
			Destroy(goLight1);
			goLight1 = null;
		}
		if(goLight2) {
			Destroy(goLight2);
			goLight2 = null;
		}
		if(goLight3) {
			Destroy(goLight3);
			goLight3 = null;
		}
		if(goLight4) {
			Destroy(goLight4);
			goLight4 = null;
		}
		
		// Argument 0 is the zoom number and argument 1 the zoom type, for example {"1",
		// "DevilUnder"}. A short or non-numeric array throws, as in itemChoiceOn.
		int iZoomNumber = int.Parse(argumentArr[0]);
		string getZmType = argumentArr[1];
		// Clearing runs before the base call, so a zoom never opens over a previous zoom's
		// crystals or lock panel.
		zmObjAllNoneActive();
		gameManagerObj.baseZoomStartClick(getZmType, iZoomNumber);

		if(getZmType == "Item1") {
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(12, "Item");
			// A tap on the dialogue footer then calls zoomEndClick with this same type and number.
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick"; // ズーム終了メソッド名.
			gameManagerObj.gbmSerifFotter.strArgument = getZmType; // ズーム終了メソッドの文字列引数.
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber; // ズーム終了メソッドの数値引数.
			bItem1ZoomFlg = true;
			// インベントリ内表示以外の場合、セリフ部分をクリックするとインベントリへ移動する（アイテムGet画像等）.
			if(gameManagerObj.item1GetFlg) {
				// アイテム、インベントリへしまう.
				gameManagerObj.gbmZmItem1.functionName = "coalescenceCrystal";
				gameManagerObj.gbmZmItem1.intArgument = 0;
				gameManagerObj.gbmZmItem1.strArgument = string.Empty;
			}
			// The item's zoom image is set every time, whether or not the item is already owned.
			gameManagerObj.uisZmItem1Img.spriteName = "item_stg3_SnowCrystalOrangeLeft";
		} else if(getZmType == "Item2") {
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(13, "Item");
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick"; // ズーム終了メソッド名.
			gameManagerObj.gbmSerifFotter.strArgument = getZmType; // ズーム終了メソッドの文字列引数.
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber; // ズーム終了メソッドの数値引数.
			bItem2ZoomFlg = true;
			// インベントリ内表示以外の場合、セリフ部分をクリックするとインベントリへ移動する（アイテムGet画像等）.
			if(gameManagerObj.item2GetFlg) {
				// アイテム、インベントリへしまう.
				gameManagerObj.gbmZmItem2.functionName = "coalescenceCrystal";
				gameManagerObj.gbmZmItem2.intArgument = 0;
				gameManagerObj.gbmZmItem2.strArgument = string.Empty;
			}
			gameManagerObj.uisZmItem2Img.spriteName = "item_stg3_SnowCrystalOrangeRight";
		} else if(getZmType == "Item3") {
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(11, "Item");
			gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick"; // ズーム終了メソッド名.
			gameManagerObj.gbmSerifFotter.strArgument = getZmType; // ズーム終了メソッドの文字列引数.
			gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber; // ズーム終了メソッドの数値引数.
			gameManagerObj.uisZmItem3Img.spriteName = "item_stg3_SnowCrystalOrange";
		} else if(getZmType == "Crystal") {
			// This recreates all four colour crystals on every open. The clearing step above has
			// already destroyed any earlier set, so duplicates cannot stack.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/CrystalBlue", typeof(GameObject));
			goCrystalBlue = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goCrystalBlue, gameManagerObj.goPanelZoom, new Vector3 (0f, 0f, 0f)); // ズームパネル直下に配置.

			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/CrystalGreen", typeof(GameObject));
			goCrystalGreen = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goCrystalGreen, gameManagerObj.goPanelZoom, new Vector3 (0f, 0f, 0f)); // ズームパネル直下に配置.

			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/CrystalRed", typeof(GameObject));
			goCrystalRed = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goCrystalRed, gameManagerObj.goPanelZoom, new Vector3 (0f, 0f, 0f)); // ズームパネル直下に配置.

			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/CrystalYellow", typeof(GameObject));
			goCrystalYellow = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goCrystalYellow, gameManagerObj.goPanelZoom, new Vector3 (0f, 0f, 0f)); // ズームパネル直下に配置.
		} else if(getZmType == "DevilUnder") {
			// The panel is built only on the first open. Later opens just reactivate it, so the
			// digits it shows are not reloaded from the iLockNumber fields.
			if(! goZmLockOnDevil) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmLockOnDevil", typeof(GameObject));
				goZmLockOnDevil = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goZmLockOnDevil, gameManagerObj.goPanelZoom, new Vector3 (0f, 0f, 0f)); // ズームパネル直下に配置.
				
				// The four digit children and their UISprites are stored on GameManager so its
				// lock input methods can change them.
				gameManagerObj.goZmLockNumLeft1 = goZmLockOnDevil.transform.FindChild("ImgNum1").gameObject;
				gameManagerObj.goZmLockNumLeft2 = goZmLockOnDevil.transform.FindChild("ImgNum2").gameObject;
				gameManagerObj.goZmLockNumLeft3 = goZmLockOnDevil.transform.FindChild("ImgNum3").gameObject;
				gameManagerObj.goZmLockNumLeft4 = goZmLockOnDevil.transform.FindChild("ImgNum4").gameObject;
				gameManagerObj.uisZmLockNumLeft1 = (UISprite) gameManagerObj.goZmLockNumLeft1.GetComponent ("UISprite");
				gameManagerObj.uisZmLockNumLeft2 = (UISprite) gameManagerObj.goZmLockNumLeft2.GetComponent ("UISprite");
				gameManagerObj.uisZmLockNumLeft3 = (UISprite) gameManagerObj.goZmLockNumLeft3.GetComponent ("UISprite");
				gameManagerObj.uisZmLockNumLeft4 = (UISprite) gameManagerObj.goZmLockNumLeft4.GetComponent ("UISprite");
				// Each sprite name is "Number" plus the current digit. For example, a digit of 7
				// gives "Number7".
				gameManagerObj.uisZmLockNumLeft1.spriteName = "Number"+gameManagerObj.iLockNumberLeft1.ToString();
				gameManagerObj.uisZmLockNumLeft2.spriteName = "Number"+gameManagerObj.iLockNumberLeft2.ToString();
				gameManagerObj.uisZmLockNumLeft3.spriteName = "Number"+gameManagerObj.iLockNumberLeft3.ToString();
				gameManagerObj.uisZmLockNumLeft4.spriteName = "Number"+gameManagerObj.iLockNumberLeft4.ToString();
			} else {
				goZmLockOnDevil.gameObject.SetActive(true);
			}
		} else if(getZmType == "AngelUnder") {
			if(! goZmLockOnAngel) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmLockOnAngel", typeof(GameObject));
				goZmLockOnAngel = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goZmLockOnAngel, gameManagerObj.goPanelZoom, new Vector3 (0f, 0f, 0f)); // ズームパネル直下に配置.

				gameManagerObj.goZmLockNumRight1 = goZmLockOnAngel.transform.FindChild("ImgNum1").gameObject;
				gameManagerObj.goZmLockNumRight2 = goZmLockOnAngel.transform.FindChild("ImgNum2").gameObject;
				gameManagerObj.goZmLockNumRight3 = goZmLockOnAngel.transform.FindChild("ImgNum3").gameObject;
				gameManagerObj.goZmLockNumRight4 = goZmLockOnAngel.transform.FindChild("ImgNum4").gameObject;
				gameManagerObj.uisZmLockNumRight1 = (UISprite) gameManagerObj.goZmLockNumRight1.GetComponent ("UISprite");
				gameManagerObj.uisZmLockNumRight2 = (UISprite) gameManagerObj.goZmLockNumRight2.GetComponent ("UISprite");
				gameManagerObj.uisZmLockNumRight3 = (UISprite) gameManagerObj.goZmLockNumRight3.GetComponent ("UISprite");
				gameManagerObj.uisZmLockNumRight4 = (UISprite) gameManagerObj.goZmLockNumRight4.GetComponent ("UISprite");
				gameManagerObj.uisZmLockNumRight1.spriteName = "Number"+gameManagerObj.iLockNumberRight1.ToString();
				gameManagerObj.uisZmLockNumRight2.spriteName = "Number"+gameManagerObj.iLockNumberRight2.ToString();
				gameManagerObj.uisZmLockNumRight3.spriteName = "Number"+gameManagerObj.iLockNumberRight3.ToString();
				gameManagerObj.uisZmLockNumRight4.spriteName = "Number"+gameManagerObj.iLockNumberRight4.ToString();
			} else {
				goZmLockOnAngel.gameObject.SetActive(true);
			}
		} else if(getZmType == "Throne") {

		}
		
		// Frees the prefabs that earlier steps destroyed or replaced.
		Resources.UnloadUnusedAssets (); // 未使用アセットの開放.
	}
	
	void zoomEndClick(string[] argumentArr) {
		int iZoomNumber = int.Parse(argumentArr[0]);
		string getZmType = argumentArr[1];
		// The base close runs before the zoom flags reset and before any stage objects are
		// removed.
		gameManagerObj.baseZoomEndClick(getZmType, iZoomNumber);
		
		bItem1ZoomFlg = false;
		bItem2ZoomFlg = false;
		if(getZmType == "Item1") {
			// An Item1 zoom closed while the item is not owned returns to the DevilUnder zoom with
			// the shelf open and the left half back in it.
			if(! gameManagerObj.item1GetFlg) {
				zoomArr = new string[]{"1", "DevilUnder"}; // zoomStartClickへ渡す文字列.
				zoomStartClick(zoomArr);
				// ズーム元画像表示処理.
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/CrystalOrangeLeft", typeof(GameObject));
				goCrystalOrangeLeft = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goCrystalOrangeLeft, gameManagerObj.goZmDevilUnder, new Vector3 (0f, 0f, 0f)); // 悪魔棚ズーム直下に配置.
				// goZmLockOnDevil is non-null here because zoomStartClick("DevilUnder") just
				// ensured it exists.
				goZmLockOnDevil.gameObject.SetActive(false);
				gameManagerObj.uisZmDevilUnderCover.spriteName = "bg3_ZmShelfOpen";
				gameManagerObj.gbmZmDevilUnder.strArgument = "Close";
			}
		} else if(getZmType == "Item2") {
			if(! gameManagerObj.item2GetFlg) {
				zoomArr = new string[]{"1", "AngelUnder"}; // zoomStartClickへ渡す文字列.
				zoomStartClick(zoomArr);
				// ズーム元画像表示処理.
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/CrystalOrangeRight", typeof(GameObject));
				goCrystalOrangeRight = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goCrystalOrangeRight, gameManagerObj.goZmAngelUnder, new Vector3 (0f, 0f, 0f)); // 天使棚ズーム直下に配置.
				goZmLockOnAngel.gameObject.SetActive(false);
				gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen";
				gameManagerObj.gbmZmAngelUnder.strArgument = "Close";
			}
		} else if(getZmType == "Crystal") {
			// Only the four colour crystals are removed. The shelf and lock objects are left
			// untouched.
			Destroy(goCrystalBlue);
			goCrystalBlue = null;
			Destroy(goCrystalGreen);
			goCrystalGreen = null;
			Destroy(goCrystalRed);
			goCrystalRed = null;
			Destroy(goCrystalYellow);
			goCrystalYellow = null;
		} else if(getZmType == "DevilUnder") {
			// Closing the shelf zoom destroys the half, the lock panel and its digit references.
			// The next DevilUnder zoom therefore rebuilds the panel from the current
			// iLockNumberLeft values.
			Destroy(goCrystalOrangeLeft); // View3上の鍵持ち物.
			goCrystalOrangeLeft = null;
			
			Destroy(goZmLockOnDevil);
			goZmLockOnDevil = null;
			
			Destroy(gameManagerObj.goZmLockNumLeft1);
			Destroy(gameManagerObj.goZmLockNumLeft2);
			Destroy(gameManagerObj.goZmLockNumLeft3);
			Destroy(gameManagerObj.goZmLockNumLeft4);
			// Both the digit GameObjects and their UISprite components are destroyed, then every
			// GameManager reference is nulled.
			Destroy(gameManagerObj.uisZmLockNumLeft1);
			Destroy(gameManagerObj.uisZmLockNumLeft2);
			Destroy(gameManagerObj.uisZmLockNumLeft3);
			Destroy(gameManagerObj.uisZmLockNumLeft4);
			gameManagerObj.goZmLockNumLeft1 = null;
			gameManagerObj.goZmLockNumLeft2 = null;
			gameManagerObj.goZmLockNumLeft3 = null;
			gameManagerObj.goZmLockNumLeft4 = null;
			gameManagerObj.uisZmLockNumLeft1 = null;
			gameManagerObj.uisZmLockNumLeft2 = null;
			gameManagerObj.uisZmLockNumLeft3 = null;
			gameManagerObj.uisZmLockNumLeft4 = null;
		} else if(getZmType == "AngelUnder") {
			Destroy(goCrystalOrangeRight); // View3上の鍵持ち物.
			goCrystalOrangeRight = null;
			
			Destroy(goZmLockOnAngel);
			goZmLockOnAngel = null;
			
			Destroy(gameManagerObj.goZmLockNumRight1);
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
		} else if(getZmType == "Throne") {
			// The lights are destroyed here and rebuilt below when the current view is 4.
			Destroy(goLight1);
			Destroy(goLight2);
			Destroy(goLight3);
			Destroy(goLight4);
			goLight1 = null;
			goLight2 = null;
			goLight3 = null;
			goLight4 = null;
		}
		
		Resources.UnloadUnusedAssets (); // 未使用アセットの開放.
		// zoomStartClick always destroys the lights, so every zoom close on View4 has to recreate
		// all four.
		if(gameManagerObj.panelViewNumber == 4) {
			// Light.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/Light1", typeof(GameObject));
			goLight1 = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goLight1, gameManagerObj.goPanelView1, new Vector3 (0f, 0f, 0f)); // Panel1直下に配置.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/Light2", typeof(GameObject));
			goLight2 = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goLight2, gameManagerObj.goPanelView1, new Vector3 (0f, 0f, 0f)); // Panel1直下に配置.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/Light3", typeof(GameObject));
			goLight3 = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goLight3, gameManagerObj.goPanelView1, new Vector3 (0f, 0f, 0f)); // Panel1直下に配置.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/Light4", typeof(GameObject));
			goLight4 = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goLight4, gameManagerObj.goPanelView1, new Vector3 (0f, 0f, 0f)); // Panel1直下に配置.
		}
	}

	// ズームオブジェクトの表示/非表示メソッド.
	void zmObjAllNoneActive() {
		// Lock panels are only hidden so their state survives between zooms. Crystals and halves
		// are destroyed, to be recreated when needed.
		gameManagerObj.baseZmObjAllNoneActive();
		if(goZmLockOnDevil) goZmLockOnDevil.SetActive(false);
		if(goZmLockOnAngel) goZmLockOnAngel.SetActive(false);
		if(goCrystalBlue) {
			Destroy(goCrystalBlue);
			goCrystalBlue = null;
		}
		if(goCrystalGreen) {
			Destroy(goCrystalGreen);
			goCrystalGreen = null;
		}
		if(goCrystalRed) {
			Destroy(goCrystalRed);
			goCrystalRed = null;
		}
		if(goCrystalYellow) {
			Destroy(goCrystalYellow);
			goCrystalYellow = null;
		}
		if(goCrystalOrangeRight) {
			Destroy(goCrystalOrangeRight);
			goCrystalOrangeRight = null;
		}
		if(goCrystalOrangeLeft) {
			Destroy(goCrystalOrangeLeft);
			goCrystalOrangeLeft = null;
		}
	}

	//***************************
	// Fotter用
	//***************************
	
	// Bag（カバン）プッシュ時に呼ばれるメソッド.
	void bagClick(string actType) {
		// Footer and scene taps from here on are passed straight to the matching GameManager base
		// methods.
		gameManagerObj.baseBagClick(actType);
	}

	// スポットライトプッシュ時に呼ばれるメソッド.
	void windowClick() {
		gameManagerObj.baseWindowClick();
	}

	// スタンドプッシュ時に呼ばれるメソッド.
	void poleClick(string actType) {
		gameManagerObj.basePoleClick(actType);
	}

	void devilShelfClick(string actType) {
		// While locked, the shelf only plays talk 14 and the lock sound. baseDevilShelfClick is
		// not reached.
		if(gameManagerObj.bLockOnDevilLockFlg) {
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14, "Common");
			AudioMng.instance.playSE("asDoorLockSE");
			return;
		}
		gameManagerObj.baseDevilShelfClick(actType);
		// Both branches call SetActive on goZmLockOnDevil, so the panel must exist, which the
		// DevilUnder zoom guarantees. "Close" removes the half and shows the lock. "Open" hides
		// the lock and adds the half only if Item1 is not yet owned.
		if(actType == "Close") {
			Destroy(goCrystalOrangeLeft);
			goCrystalOrangeLeft = null;
			goZmLockOnDevil.gameObject.SetActive(true);
		} else if(actType == "Open") {
			if(! gameManagerObj.item1GetFlg) {
				// ズーム画面生成.
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/CrystalOrangeLeft", typeof(GameObject));
				goCrystalOrangeLeft = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goCrystalOrangeLeft, gameManagerObj.goZmDevilUnder, new Vector3 (0f, 0f, 0f)); // 悪魔棚ズーム直下に配置.
			}
			goZmLockOnDevil.gameObject.SetActive(false);
		}

	}

	void queenShelfClick(string actType) {
		gameManagerObj.baseQueenShelfClick(actType);
	}

	void angelShelfClick(string actType) {
		// Mirrors devilShelfClick for the angel shelf, using item2GetFlg and goZmLockOnAngel.
		if(gameManagerObj.bLockOnAngelLockFlg) {
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14, "Common");
			AudioMng.instance.playSE("asDoorLockSE");
			return;
		}
		gameManagerObj.baseAngelShelfClick(actType);
		if(actType == "Close") {
			Destroy(goCrystalOrangeRight);
			goCrystalOrangeRight = null;
			goZmLockOnAngel.gameObject.SetActive(true);
		} else if(actType == "Open") {
			if(! gameManagerObj.item2GetFlg) {
				// ズーム画面生成.
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/CrystalOrangeRight", typeof(GameObject));
				goCrystalOrangeRight = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
				gameManagerObj.ajustInstantiateObj(goCrystalOrangeRight, gameManagerObj.goZmAngelUnder, new Vector3 (0f, 0f, 0f)); // 天使棚ズーム直下に配置.
			}
			goZmLockOnAngel.gameObject.SetActive(false);
		}
	}

	//***************************
	// 各セリフ
	//***************************
	
	// View6の出口（Door）プッシュ時に呼ばれるメソッド.
	IEnumerator view6DoorClick() {
		// Runs as a coroutine. With Item3 chosen, the crystal is used and the stage clears.
		// Otherwise the base door handler runs.
		if(gameManagerObj.bItem3ChoiceFlg) {
			// Clearing the flag at once sends a second tap during the wait below to the base door
			// handler instead of repeating this branch.
			gameManagerObj.bItem3ChoiceFlg = false;
			// アイテムの採用を消す処理（インベントリ内アイテム画像のハイライト、チェック解除）
			gameManagerObj.costItemIcon(gameManagerObj.item3IconObj, gameManagerObj.item3IconGbm);

			// Starts GameManager's "useCrystal" coroutine by name with the position (75, -100, 0).
			// The 4-second wait holds the item's removal until afterwards.
			gameManagerObj.StartCoroutine("useCrystal", new Vector3(75f, -100f, 0f));
			yield return new WaitForSeconds(4f);

			// アイテムを消す処理（インベントリ内のアイテム消去、ズーム表示の画像消去）
			Destroy(gameManagerObj.item3IconObj); // インベントリアイテム.
			gameManagerObj.item3IconObj = null; // インベントリアイテム.
			Destroy(gameManagerObj.goZmItem3); // ズーム表示.
			gameManagerObj.goZmItem3 = null; // ズーム表示.
			Resources.UnloadUnusedAssets ();

			// The stage-clear flag is set before talk 9 starts.
			gameManagerObj.bStageClearFlg = true;
			gameManagerObj.GCtalkingframemanager.StartTalking(9);
		} else {
			gameManagerObj.baseView6DoorClick();
		}
	}
	
	//***************************
	// クリーンアップシーンView4
	//***************************

	// カーテンプッシュ時に呼ばれるメソッド.
	void curtainClick() {
		gameManagerObj.baseCurtainClick();
	}
	
	//***************************
	// クリーンアップシーンView5
	//***************************
	
	// View5退行用プッシュ時に呼ばれるメソッド.
	void view7Click() {
		gameManagerObj.baseView7Click();
	}

	//***************************
	// クリーンアップシーンView6
	//***************************
	
	// 湖プッシュ時に呼ばれるメソッド.
	void lakeClick() {
		gameManagerObj.baseLakeClick();
	}
	
	// クリスタルプッシュ時に呼ばれるメソッド.
	void crystalClick() {
		gameManagerObj.baseCrystalClick();
	}

	//***************************
	// 暗証番号用
	//***************************
	void inputLockLeftPanel(string[] argumentArr) {
		// Once unlocked, a panel press opens the shelf through devilShelfClick("Open") instead of
		// changing digits.
		if(! gameManagerObj.bLockOnDevilLockFlg) {
			// 解除済みなら棚を開く.
			devilShelfClick ("Open");
			return;
		}
		
		// パネルを押して表示する.
		gameManagerObj.baseInputLockLeftPanel(argumentArr, strLockWordLeft);
		
		// ロックナンバー1桁がそれぞれ4つ入力されたのを、左から1文字ずつにしてロックテキストへ代入.
		gameManagerObj.strLockTextLeft = gameManagerObj.iLockNumberLeft1.ToString() + 
			gameManagerObj.iLockNumberLeft2.ToString() + 
				gameManagerObj.iLockNumberLeft3.ToString() + 
					gameManagerObj.iLockNumberLeft4.ToString();
		
		// 設定したロックワードと一致状況をチェックする.
		if(strLockWordLeft == gameManagerObj.strLockTextLeft) {
			// On a match the flag is cleared so that later shelf taps pass the lock check. The
			// shelf is opened here directly, with the cover sprite, the close argument and the
			// left half.
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(15, "Common");
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			gameManagerObj.bLockOnDevilLockFlg = false; // ロック解除.
			
			// 箱を開ける処理.
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			// The panel exists because this input comes from the DevilUnder zoom, which created
			// it.
			goZmLockOnDevil.SetActive(false);
			gameManagerObj.uisZmDevilUnderCover.spriteName = "bg3_ZmShelfOpen";
			gameManagerObj.gbmZmDevilUnder.strArgument = "Close";
			
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/CrystalOrangeLeft", typeof(GameObject));
			goCrystalOrangeLeft = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goCrystalOrangeLeft, gameManagerObj.goZmDevilUnder, new Vector3 (0f, 0f, 0f)); // 悪魔棚ズーム直下に配置.
		}
	}
	
	void inputLockRightPanel(string[] argumentArr) {
		// Same flow as inputLockLeftPanel, with the right digits, strLockWordRight and the angel
		// shelf.
		if(! gameManagerObj.bLockOnAngelLockFlg) {
			angelShelfClick ("Open");
			return;
		}
		
		gameManagerObj.baseInputLockRightPanel(argumentArr, strLockWordRight);
		
		// ロックナンバー1桁がそれぞれ4つ入力されたのを、左から1文字ずつにしてロックテキストへ代入.
		gameManagerObj.strLockTextRight = gameManagerObj.iLockNumberRight1.ToString() + 
			gameManagerObj.iLockNumberRight2.ToString() + 
				gameManagerObj.iLockNumberRight3.ToString() + 
					gameManagerObj.iLockNumberRight4.ToString();
		
		// 設定したロックワードと一致状況をチェックする.
		if(strLockWordRight == gameManagerObj.strLockTextRight) {
			// A match clears bLockOnAngelLockFlg and opens the angel shelf with the right half,
			// mirroring the left lock.
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo(15, "Common");
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			gameManagerObj.bLockOnAngelLockFlg = false; // ロック解除.
			
			// 箱を開ける処理.
			AudioMng.instance.playSE("asDoorKeyOpentSE");
			goZmLockOnAngel.SetActive(false);
			gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen";
			gameManagerObj.gbmZmAngelUnder.strArgument = "Close";
			
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Stage3/CrystalOrangeRight", typeof(GameObject));
			goCrystalOrangeRight = (GameObject)Instantiate (gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj(goCrystalOrangeRight, gameManagerObj.goZmAngelUnder, new Vector3 (0f, 0f, 0f)); // 天使棚ズーム直下に配置.
		}
	}
	
	//***************************
	// 走れニック連携
	//***************************
	void talkNics() {
		AudioMng.instance.playSE("asZoomSE");
		// Plays the zoom sound, then starts talk 2 through StartTalking.
		gameManagerObj.GCtalkingframemanager.StartTalking(2);
	}

	//***************************
	// UIまわり関連
	//***************************
	
	// ロック部分画像プッシュ時に呼ばれるメソッド.
	void lockCrystalClick() {
		// Talk indexes 0 and 1 come from the "Stg03" set, while the shelf locks use "Common".
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(0, "Stg03");
	}
	
	// ロック部分矢印ボタンプッシュ時に呼ばれるメソッド.
	void lockArrowClick() {
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo(1, "Stg03");
	}
}
