/*
 * Builds the room selection grid when the scene starts and tears it down when returning to the top
 * screen. Awake reads the cleared stage count. Start then walks each page's ten slots, making an
 * open button for each room up to one past that count and a lock button for the rest, and lays
 * them out in two columns and five rows under the grid object. homeMove plays a button sound,
 * destroys the kept buttons, frees unused assets and loads the top scene.
 */
using UnityEngine;

public class RoomSelectSceneController : MonoBehaviour {

	// 変数
	// scrollviewは先頭ページがマイナスになったりすると怪しい動きをします(バグ回避のためスクロールしないイメージ？)
	// ので、最初のページの前に空のパネル（ページ数にカウントしない）を入れて最初は01ページこのパネルが表示されている
	// と思わせる工夫をしています(白いパネル)
	// ユーザーが見るページ数となっています
	private int roomSelectScrolPageNum = 1;

	// 1ページ当たりの表示部屋数
	public GameObject ScrolItemGrid1;	//Scroll Grid 物件をグリッドの子にします。

	/// <summary>
	/// Must not exceed 10, because the lock switch below only has cases 1 to 10, so extra locked
	/// slots would fall to default and create nothing.
	/// </summary>
	private int pageViewRoomNum = 10;	//一ページ当たりの表示数を１０とします

	/// <summary>
	/// Read once in Awake, which Unity runs before Start, so the open or locked test in Start can
	/// use it; with 3 cleared, rooms 1 to 4 are open.
	/// </summary>
	private int tmpClearStageNum;
	private GameObject openButtonObj;
	/// <summary>
	/// Lock buttons by slot number within a page; each field stays null when its slot is open.
	/// </summary>
	private GameObject lockObj1;
	private GameObject lockObj2;
	private GameObject lockObj3;
	private GameObject lockObj4;
	private GameObject lockObj5;
	private GameObject lockObj6;
	private GameObject lockObj7;
	private GameObject lockObj8;
	private GameObject lockObj9;
	private GameObject lockObj10;

	// 音声素材読込のために変数を作る（ヒエラルキーのパネル―インスペクタの)
	public AudioClip asButtonSE;
	// デバイスによって利用できるチャネル数が異なるので作っておく
	private AudioSource SEsource;

	

	// 変数の初期化
	void Awake(){
		tmpClearStageNum = GameinfoScript.getClearStage();

	}

	// 初期化
	void Start () {

		// 部屋ごとの表示部屋番号
		int intRoomNum = 0;

		// ページごとの表示部屋番号
		int intScrolRoomNum = 0;

		// ブロックが表示されているかどうかのフラグ
		bool blockOpenFlg = false;

		// X軸に表示させる位置
		float fltPositionX = 1.0f;

		// y軸に表示させる位置
		float fltPositionY = 1.0f;

		// Both prefabs are loaded on each Start, and each slot clones one of them.
		GameObject buttonPrefabs
			= (GameObject)Resources.Load("Prefabs/RoomSelectScene/OpenButton", typeof(GameObject));	//開放プレハブ
		GameObject lockbuttonPrefabs
			= (GameObject)Resources.Load("Prefabs/RoomSelectScene/ButtounLock", typeof(GameObject));	//ロックプレハブ

		// 縦ページ数分fotループ
		// ページ 1スタート
		for(int intScrolPageNumber = 1;intScrolPageNumber <= roomSelectScrolPageNum;intScrolPageNumber++)
		{
			// Pages 1 and 2 keep an offset of 0; from page 3 on, the offset is (page - 1) * 10, so
			// page 3 starts at room 21.
			if (intScrolPageNumber >= 3) {
				intScrolRoomNum = (intScrolPageNumber - 1) * pageViewRoomNum;
			}

			// 横ページ数分for
			// 部屋お数分
			for (int i = 1; i <= pageViewRoomNum; i++) {
				// Room number across pages; on page 1 it equals the slot i.
				intRoomNum = i + intScrolRoomNum;

				// A room is open when it is at most one past the cleared count, so the next
				// uncleared room can be played. The open clone is made here and placed further
				// down, and openButtonObj only ever holds the latest one.
				if(intRoomNum <= tmpClearStageNum + 1)
				{
					// 解放フラグを立てる
					blockOpenFlg = true;
					// 作ると場所に配置しておねえやつ
					openButtonObj = (GameObject)Instantiate(buttonPrefabs, transform.position, transform.rotation);// (かたち(プレハブ),位置,回転)
					
				} else {
					blockOpenFlg = false;
				}

				// X軸の表示位置
				float fltLocalPositionX = (330f * (fltPositionX - 1.0f)) + 48;

				//----------
				// 調整
				//----------
				if (fltPositionX <= 1.0f) {
					// X is computed before this toggle, so the column alternates 1, 2, 1, 2, which
					// puts odd slots at local X 48 and even slots at 378.
					fltPositionX++;
				} else {
					fltPositionX = 1.0f;
				}

				// The row moves down at slots 3, 5, 7 and 9, before this slot's Y is used, which
				// gives rows at y -10, -125, -240, -355 and -470 with two slots each; Y is not
				// reset between pages.
				if( (i / 2) >= 1 && i % 2 == 1 )
				{
					fltPositionY++;
				}
				//----------

				// ブロックが表示されているかどうか
				if(!blockOpenFlg)
				{
					// 表示していなかった場合
					switch (i) {
					// Each case does the same steps for its own field: clone, parent to the grid,
					// place at the computed slot, then set the scale to 1, because setting the
					// parent keeps the world scale and changes localScale.
					case 1:
						lockObj1 = (GameObject)Instantiate(lockbuttonPrefabs, transform.position, transform.rotation);// (かたち(プレハブ),位置,回転)
						// 親を指定する
						lockObj1.transform.parent = ScrolItemGrid1.transform;
						// 親を基準にイチを決める
						lockObj1.transform.localPosition = new Vector3(
							fltLocalPositionX,
							(-115f * (fltPositionY - 1.0f)) - 10, 
							0f);
						// 大きさを調整する
						lockObj1.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						break;

					case 2:
						lockObj2 = (GameObject)Instantiate(lockbuttonPrefabs, transform.position, transform.rotation);// (かたち(プレハブ),位置,回転)
						// 親を指定する
						lockObj2.transform.parent = ScrolItemGrid1.transform;
						// 親を基準にイチを決める
						lockObj2.transform.localPosition = new Vector3(
							fltLocalPositionX,
							(-115f * (fltPositionY - 1.0f)) - 10, 
							0f);
						// 大きさを調整する
						lockObj2.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						break;

					case 3:
						lockObj3 = (GameObject)Instantiate(lockbuttonPrefabs, transform.position, transform.rotation);// (かたち(プレハブ),位置,回転)
						// 親を指定する
						lockObj3.transform.parent = ScrolItemGrid1.transform;
						// 親を基準にイチを決める
						lockObj3.transform.localPosition = new Vector3(
							fltLocalPositionX,
							(-115f * (fltPositionY - 1.0f)) - 10, 
							0f);
						// 大きさを調整する
						lockObj3.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						break;

					case 4:
						lockObj4 = (GameObject)Instantiate(lockbuttonPrefabs, transform.position, transform.rotation);// (かたち(プレハブ),位置,回転)
						// 親を指定する
						lockObj4.transform.parent = ScrolItemGrid1.transform;
						// 親を基準にイチを決める
						lockObj4.transform.localPosition = new Vector3(
							fltLocalPositionX,
							(-115f * (fltPositionY - 1.0f)) - 10, 
							0f);
						// 大きさを調整する
						lockObj4.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						break;

					case 5:
						lockObj5 = (GameObject)Instantiate(lockbuttonPrefabs, transform.position, transform.rotation);// (かたち(プレハブ),位置,回転)
						// 親を指定する
						lockObj5.transform.parent = ScrolItemGrid1.transform;
						// 親を基準にイチを決める
						lockObj5.transform.localPosition = new Vector3(
							fltLocalPositionX,
							(-115f * (fltPositionY - 1.0f)) - 10, 
							0f);
						// 大きさを調整する
						lockObj5.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						break;

					case 6:
						lockObj6 = (GameObject)Instantiate(lockbuttonPrefabs, transform.position, transform.rotation);// (かたち(プレハブ),位置,回転)
						// 親を指定する
						lockObj6.transform.parent = ScrolItemGrid1.transform;
						// 親を基準にイチを決める
						lockObj6.transform.localPosition = new Vector3(
							fltLocalPositionX,
							(-115f * (fltPositionY - 1.0f)) - 10, 
							0f);
						// 大きさを調整する
						lockObj6.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						break;

					case 7:
						lockObj7 = (GameObject)Instantiate(lockbuttonPrefabs, transform.position, transform.rotation);// (かたち(プレハブ),位置,回転)
						// 親を指定する
						lockObj7.transform.parent = ScrolItemGrid1.transform;
						// 親を基準にイチを決める
						lockObj7.transform.localPosition = new Vector3(
							fltLocalPositionX,
							(-115f * (fltPositionY - 1.0f)) - 10, 
							0f);
						// 大きさを調整する
						lockObj7.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						break;

					case 8:
						lockObj8 = (GameObject)Instantiate(lockbuttonPrefabs, transform.position, transform.rotation);// (かたち(プレハブ),位置,回転)
						// 親を指定する
						lockObj8.transform.parent = ScrolItemGrid1.transform;
						// 親を基準にイチを決める
						lockObj8.transform.localPosition = new Vector3(
							fltLocalPositionX,
							(-115f * (fltPositionY - 1.0f)) - 10, 
							0f);
						// 大きさを調整する
						lockObj8.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						break;

					case 9:
						lockObj9 = (GameObject)Instantiate(lockbuttonPrefabs, transform.position, transform.rotation);// (かたち(プレハブ),位置,回転)
						// 親を指定する
						lockObj9.transform.parent = ScrolItemGrid1.transform;
						// 親を基準にイチを決める
						lockObj9.transform.localPosition = new Vector3(
							fltLocalPositionX,
							(-115f * (fltPositionY - 1.0f)) - 10, 
							0f);
						// 大きさを調整する
						lockObj9.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						break;

					case 10:
						lockObj10 = (GameObject)Instantiate(lockbuttonPrefabs, transform.position, transform.rotation);// (かたち(プレハブ),位置,回転)
						// 親を指定する
						lockObj10.transform.parent = ScrolItemGrid1.transform;
						// 親を基準にイチを決める
						lockObj10.transform.localPosition = new Vector3(
							fltLocalPositionX,
							(-115f * (fltPositionY - 1.0f)) - 10, 
							0f);
						// 大きさを調整する
						lockObj10.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
						break;

					default:
						break;
					}
				} else {
					// 表示していた場合
					switch (intScrolPageNumber) {
					// Only page 1 parents the open button to the grid; on other pages it has no
					// parent, so the local position set next is a world position.
					case 1:
						// 親を指定する
						openButtonObj.transform.parent = ScrolItemGrid1.transform;
						break;
					}
					// 親を基準にイチを決める
					openButtonObj.transform.localPosition = new Vector3(
						fltLocalPositionX,
						(-115f * (fltPositionY - 1.0f)) - 10, 
						0f);
					// 大きさを調整する
					openButtonObj.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
					// 部屋番号の画像を設定する
					UISprite roomSprite = openButtonObj.GetComponent<UISprite>();
					// The sprite name uses the two-digit room number, so room 4 gives
					// StageSelect_04.
					roomSprite.spriteName = "StageSelect_" + intRoomNum.ToString("00");
					// 移動先の部屋番号を設定する
					BtnRoomMoveController roomMoveController = openButtonObj.GetComponent<BtnRoomMoveController>();
					// The target is the slot i within the page, not intRoomNum; the two match only
					// while the page offset is 0.
					roomMoveController.stageNum = i;
				}
			}
		}
	}

	// トップ画面へ戻る
	public void homeMove() {
		// Each call adds another AudioSource to this object and plays the button clip once on it.
		SEsource = gameObject.AddComponent<AudioSource>();
		// 効果音素材入れこみ
		SEsource.PlayOneShot(asButtonSE);

		// オブジェクト削除
		Destroy(lockObj1);
		Destroy(lockObj2);
		Destroy(lockObj3);
		Destroy(lockObj4);
		Destroy(lockObj5);
		Destroy(lockObj6);
		Destroy(lockObj7);
		Destroy(lockObj8);
		Destroy(lockObj9);
		Destroy(lockObj10);
		lockObj1 = null;
		lockObj2 = null;
		lockObj3 = null;
		lockObj4 = null;
		lockObj5 = null;
		lockObj6 = null;
		lockObj7 = null;
		lockObj8 = null;
		lockObj9 = null;
		lockObj10 = null;

		// Only the last open button is kept in openButtonObj, so only that one is destroyed here; the
		// rest go with the scene load.
		Destroy(openButtonObj);
		openButtonObj = null;
		// Asks Unity to free assets that are no longer referenced before the top scene loads.
		Resources.UnloadUnusedAssets();
		Application.LoadLevel ("TopScene");
	}

}
