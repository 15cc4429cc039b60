/*
 * Runs the stage-10 scene on top of a shared GameManager component: Awake and Start set it up, and
 * the other methods are click handlers and scripted sequences, several of which are named as
 * strings in GameButtonManager.functionName fields. Most handlers first call the matching base
 * method on gameManagerObj, then add stage-specific prefabs, flags and dialogue. Objects are
 * loaded with Resources.Load, placed with ajustInstantiateObj, then destroyed and nulled when
 * their view or zoom closes, after which Resources.UnloadUnusedAssets runs. Progress is kept in
 * fields: a five-step music box, the crystal on the angel, the view-6 door, the room behind it,
 * and a countdown that ends at the view-1 door.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds only stage-local objects and flags; views, zoom panels, item icons, locks and dialogue all
/// belong to gameManagerObj, which Awake fetches from the same GameObject, so every other method
/// depends on Awake having run.
/// </summary>
public class Stage10 : MonoBehaviour {

    /// <summary>
    /// Created under goZmBag while the bag is open and item 5 is not owned; bagClick hides it on
    /// close, but zmObjAllNoneActive destroys it, so the next bag open builds a new one.
    /// </summary>
    private GameObject goIcePick;  	//ツルハシ
    private GameObject goBar;       //鉄枠の棒
    private GameObject goKushi;     //クシ
	private GameButtonManager gbmZmAngelTop;
	private GameObject goAngelTopShine;
    private GameObject goBox;       //箱
    private GameObject goGear;      //歯車
    private GameObject goBg6DoorBack;
	private GameButtonManager gbmCurtainRightCollider;
    private GameObject goTube;          //試験管
    private GameObject goLakePass;  //湖
    private GameObject goKai;
	private GameObject goKaiBlock;
	[System.NonSerialized]
    public GameObject goQueenView8;     //♚
    private GameObject goNicsView8;     //女優
    private GameObject goZmNicsView8;   //概要欄

    /// <summary>
    /// Overlays on the zoom panel that stack: nicsClick first creates goHoleView8, then one more
    /// numbered layer per click up to _5; zoomEndClick("Nics") and zmObjAllNoneActive destroy all
    /// six.
    /// </summary>
    private GameObject goHoleView8;     //ねんど
    private GameObject goHoleView8_1;     //ねんど
    private GameObject goHoleView8_2;     //ねんど
    private GameObject goHoleView8_3;     //ねんど
    private GameObject goHoleView8_4;     //ねんど
    private GameObject goHoleView8_5;     //ねんど
    /// <summary>
    /// Counts the clicks after the first in nicsClick and picks the numbered prefab; nothing in
    /// this class resets it, so layers removed on zoom close are not rebuilt by later clicks.
    /// </summary>
    private int iHoleStep;              //ねんど段階

    private GameObject goRose;          //薔薇
    private GameObject goStory;          //回想主てんぽ

    private GameObject goIllustCreateSnowMan;
    private GameObject goSnowMassLight;
    private GameObject goKiraKira;
    private GameObject goSnowManHandRight;
    private UISprite uisSnowManHandRight;
    private TweenRotation trSnowManHandRight;
    private GameObject goSnowManHandLeft;
    private UISprite uisSnowManHandLeft;
    private TweenRotation trSnowManHandLeft;
    private GameObject goSnowMass;
    private UISprite uisSnowMass;
    private GameObject goSnowManFace;
    private UISprite uisSnowManFace;
    private UISpriteAnimation uisaSnowManFace;

    private GameObject goBlack;

    private GameObject goCountDown;		//カウントダウンパーティクル

    /// <summary>
    /// Counts clicks on the view-6 door after bEntranceOpenOKFlg is set; the seventh and every
    /// later click take the door-rising branch in view6DoorClick.
    /// </summary>
    private int iView6DoorTapCnt; //view6のドアタップ回数

    /// <summary>
    /// Public, so Unity serializes it; doorClick reads its UIAtlas component to swap the view-1
    /// door to its opened sprite.
    /// </summary>
    public GameObject goDoorOpenAtlasPrefab;    //開いたドアプレハブ
    private UIAtlas newDoorOpenAtlas;  

    protected GameObject masterObj = null;				//Masterを代入	
    protected GameManager gameManagerObj;				//GameManagerを代入

	public GameObject goCrystal;
	private GameObject goZmLockOnAngel;
    private GameObject goQueenText;
    private GameObject goZmQueenText;
        
    private GameObject goPoleLeftHint;      //玉座左のヒント

    public GameObject goItem5NewAtlasPrefab;    //アイテム５新画像プレハブ
    private UIAtlas newItem5Atlas;              //アイテム５アトラス   

    public GameObject goCurtainNewAtlasPrefab;  //カーテン新画像プレハブ
    private UIAtlas newCurtainAtlas;   

	/// <summary>
	/// Runs 0 to 5; createMusicBox raises it by one per accepted item, and zoomStartClick adds it
	/// to the Item1 dialogue index.
	/// </summary>
	private int iMusicBoxStep;                  //オルゴール作成段階
	/// <summary>
	/// Set by the fifth music-box step; unlocks the crystal in angelTopClick and the tear in
	/// kaiTap.
	/// </summary>
	private bool bMusicBoxCompFlg;              //オルゴール作成済みフラグ
    /// <summary>
    /// Marks that the music-box tune has replaced the BGM; zoomEndClick clears it and switches back
    /// to "asGame".
    /// </summary>
    private bool bMusicBoxPlayFlg;              //オルゴール音楽再生フラグ
	/// <summary>
	/// Set once in angelTopClick; from then on the AngelTop zoom rebuilds the crystal until item 7
	/// is owned.
	/// </summary>
	private bool bCrystalApperFlg;              //水晶出現フラグ

    private bool bItem1ZoomFlg;	                //箱ズーム中フラグ
	private bool bItem2ZoomFlg;	                //試験管ズーム中フラグ
    /// <summary>
    /// Set once by icePickClick; the fifth music-box step needs it and the Item5 zoom stops
    /// offering icePickClick once it is true.
    /// </summary>
    private bool bIcePickChangeFlg;             //ツルハシ状態変更フラグ

    private bool bKaiTalkFlg;                   //カイ呼びかけフラグ
    [System.NonSerialized]
    public bool bKaiLiveFlg;                    //カイ生存フラグ
    [System.NonSerialized]
    public bool bTearFlg;                       //涙所有フラグ

    [System.NonSerialized]
    public bool bExitFlg;                       //退出フラグ
    /// <summary>
    /// Set at the end of exitFromView8. While true, the view-1 door runs the ending in doorClick,
    /// the view-6 door counts taps, view 1 drops goNics, and view 6 rebuilds the snow crystal.
    /// </summary>
    private bool bEntranceOpenOKFlg;		    //開き戸アニメーション可能フラグ
    /// <summary>
    /// Polled by Update each frame; startCountDown sets it, doorClick and queenClick clear it.
    /// </summary>
    private bool bCountDownStartFlg;            //カウントダウン開始フラグ

    /// <summary>
    /// Set by the seventh view-6 tap; picks the queen/Nics setup instead of the Kai setup when view
    /// 8 is entered.
    /// </summary>
    private bool bView8ReturnFlg;                  //戻りフラグ

    [System.NonSerialized]
    public bool bQueenRecollectionFlg;            //女王追憶中フラグ

    /// <summary>
    /// Set when the crystal is used on the view-6 door; together with SetGetTalkFlg it makes
    /// zoomStartClick return at once.
    /// </summary>
    private bool bKaiRoomFlg;                   //カイの部屋フラグ


    /// <summary>
    /// Reused buffer for the two-element {zoom number, zoom type} arrays handed to zoomStartClick,
    /// zoomEndClick and zoomText.
    /// </summary>
    private string[] zoomArr;		//ズーム画面布団の説明を取りに行く
    private int[] puzzleNumArr;

	/// <summary>
	/// Red overlay made by playFlashBgCountDown and blinked during the countdown; doorClick and
	/// queenClick may destroy it while that coroutine is waiting.
	/// </summary>
	private GameObject goBackRed;		    //フラッシュ用の赤面

    /// <summary>
    /// True while a flash cycle runs, so the coroutine that Update starts every frame exits at once
    /// instead of stacking overlays.
    /// </summary>
    private bool bFlashFlg;                 //フラッシュフラグ
    /// <summary>
    /// Starts true; view6DoorClick sets it false to block view changes during door animations, and
    /// exitFromView8 sets it back to true.
    /// </summary>
    private bool bMoveOKFlg = true;          //移動フラグ
    /// <summary>
    /// Gate for view6OpenDoorClick: set after the crystal opens the door, cleared on entry, and set
    /// again when Kai's room is the one entered.
    /// </summary>
    private bool bEnterOkFlg;               //突入準備可能フラグ

    private GameObject goIllustBase; 
    private GameObject goIllustKai;
    private GameObject goIllustTear;
    private UISprite uisIllustKai;
    /// <summary>
    /// Stays true after the tear illustration has played once, so kaiTap cannot start it a second
    /// time.
    /// </summary>
    private bool bIllustFlg;
	
	private string strLockWordLeft = "7549";//左南京錠合言葉
	/// <summary>
	/// Compared with the four lock digits in inputLockLeftPanel.
	/// </summary>
	private string strLockWordRight = "3782";//右南京錠合言葉

    /// <summary>
    /// Takes only "Open" or "Close": curtainClick flips it, and while it is "Close"
    /// footerViewChangeClick reapplies the rolled curtain sprite and the gear whenever view 6 is
    /// entered.
    /// </summary>
    private string curtainMekuri = "Open";      //カーテン巻取り状態

    //-------------------------------------
    void Awake () {
        //マスターを継承し、彼の名前pを返す
        this.masterObj = transform.root.gameObject;
        
        //++GameManagerを継承し、変数と関数を使用可能にする++//
        this.gameManagerObj = gameObject.GetComponent<GameManager>();
        // Runs the shared setup only after gameManagerObj is assigned, because the GameManager
        // sits on this same GameObject rather than being a parent class.
        gameManagerObj.baseAwake();
        
		// Stage number 10 is written both to the static GameinfoScript field and to the manager's
		// own copy.
		GameinfoScript.challengeStageNum = 10;
		gameManagerObj.iChalengeStage = 10;
    }

    //-------------------------------------
	void Start () {
        // Shared start-up runs first; goUIPanel, which the FindChild calls below read, has to
        // exist by then.
        gameManagerObj.baseStart();
        
        //ヒントのページの画像の最大数をセット
        gameManagerObj.iHintMaxPage = 4;
        // Sets the hint pager to 4 pages for this stage, starting from image index 24.
        gameManagerObj.iHintStartIndex = 24;

        //キー取得フラグの初期化
		gameManagerObj.keyFlg=true;
        
        //オブジェクトのResourceのPrefabの取得と生成し、PanelView1アトリビュートに生成したPrefabを代入
        gameManagerObj.goPanelView1 = gameManagerObj.goUIPanel.transform.FindChild("View1").gameObject;
        // Bag and Door are found under View1, so goPanelView1 has to be assigned on the line above
        // first.
        gameManagerObj.goBag = gameManagerObj.goPanelView1.transform.FindChild("Bag").gameObject;
	    gameManagerObj.goDoor = gameManagerObj.goPanelView1.transform.FindChild("Door").gameObject;
	
        //++カギ++//
		gameManagerObj.bView2PoleLockFlg = false;
		// Stage starting lock state: the view-2 pole and the queen shelf are open, and only the
		// angel shelf is locked.
		gameManagerObj.bLockOnAngelLockFlg = true;
		gameManagerObj.bLockOnQueenLockFlg = false;

        //++エンディング分岐フラグの初期化++//
        GameinfoScript.bBadEndFlg = false;
        GameinfoScript.bNomalEnd1Flg = false;
        GameinfoScript.bNomalEnd2Flg = false;
        GameinfoScript.bTrueEndFlg = false;
	}

    //-------------------------------------
    void Update () {
		// Starts the flash coroutine every frame while the countdown is on. StartCoroutine runs
		// the coroutine up to its first yield at once, so bFlashFlg is already true on the next
		// frame and the guard there stops duplicate cycles.
		if (bCountDownStartFlg == true) {
			StartCoroutine("playFlashBgCountDown");
        }
    }

    /// <summary>
    /// Blinks a half-transparent red overlay on View1 for one cycle and then lets the next Update
    /// start another, for as long as bCountDownStartFlg stays true.
    /// </summary>
    private IEnumerator playFlashBgCountDown()
    {
		// Exits when a cycle is already running or the countdown has been stopped between Update
		// and this call.
		if (bFlashFlg == true || bCountDownStartFlg == false) {
			yield break;
		}

		//赤面の生成
        gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/Red");
        goBackRed = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
        gameManagerObj.ajustInstantiateObj(goBackRed,gameManagerObj.goPanelView1,new Vector3(0,0,0));
		bFlashFlg = true;
		
        // A 0.001-second tween brings the overlay to alpha 0.5 almost at once, and SetActive then
        // toggles its visibility.
        TweenAlpha.Begin (goBackRed, 0.001F, 0.5F);

        // i runs 0 to 3, giving four on/off pairs of 0.5 s each, so one cycle lasts about 4
        // seconds.
        for (int i = 0; i <= 3; i++){
			// doorClick and queenClick destroy goBackRed while this loop may be waiting. Unity's
			// destroyed-object check after each wait ends the cycle instead of touching a dead object.
			if (!goBackRed) {
				yield break;
			}
			goBackRed.SetActive(true);
            yield return new WaitForSeconds(0.5F);
			if (!goBackRed) yield break;
            goBackRed.SetActive(false);
            yield return new WaitForSeconds (0.5F);
        }
		// Clearing the flag and destroying the overlay lets the next Update start a new 4-second
		// cycle.
		bFlashFlg = false;
		Destroy (goBackRed);
		goBackRed = null;
    }

    //-------------------------------------
    //1.View1,2.View2,3.View3,4.View4,5.View5,6.View6,7,View7,8.View8
    private void footerViewChangeClick(int paramViewNumber) {

        // Blocked while a door animation runs. Views 1 to 7 form a ring: entering view n destroys
        // the common objects of n-1 and n+1, with 1 and 7 next to each other, so each branch
        // cleans up only the views a footer step can come from.
        if (bMoveOKFlg == false) {
            return;
        }

		//++禿wの切り替えのGameManagerのfooterViewChangeClick()を継続使用++//
        gameManagerObj.baseFooterViewChangeClick(paramViewNumber);


		//++view1//
        if(paramViewNumber == 1) {
			// After the countdown starts, goNics is removed from view 1 each time the player
			// enters it.
			if(bEntranceOpenOKFlg) {
				Destroy(gameManagerObj.goNics);
				gameManagerObj.goNics = null;
			}
			// View 1 borders view 2 and view 7 in the ring, and clicking the background runs
			// zoomText there.
			gameManagerObj.view2CommonObjDestroy();
            gameManagerObj.view7CommonObjDestroy();
			gameManagerObj.gbmBg.functionName="zoomText";
			gameManagerObj.bcBg.enabled = true;


			//++view2//
        }
        else if(paramViewNumber == 2) {
            // goRightLock exists only while view 3 is shown, so leaving for view 2 or 4 destroys
            // it.
            if(gameManagerObj.goRightLock) {
                Destroy(gameManagerObj.goRightLock);
                gameManagerObj.goRightLock = null;        
            }
			gameManagerObj.view1CommonObjDestroy();
            gameManagerObj.view3CommonObjDestroy();
            gameManagerObj.gbmBg.functionName="";


			//++view3//
        }else if(paramViewNumber == 3){
            // A new AngelLock is created each time view 3 is entered; the view-2 and view-4
            // branches destroy it on the way out.
            gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View3/AngelLock");
            gameManagerObj.goRightLock = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
            gameManagerObj.ajustInstantiateObj(gameManagerObj.goRightLock,gameManagerObj.goPanelView1,new Vector3(0,0,0));
			gameManagerObj.view2CommonObjDestroy();
            gameManagerObj.view4CommonObjDestroy();
            gameManagerObj.gbmBg.functionName="";


			//++view4//
        }else if(paramViewNumber == 4) {
            if(gameManagerObj.goRightLock) {
                Destroy(gameManagerObj.goRightLock);
                gameManagerObj.goRightLock = null;        
            }

			// The box belongs to view 5, so it is removed when the player steps from 5 to 4.
			if(goBox) {
				Destroy(goBox);
				goBox = null;
			}
			gameManagerObj.view3CommonObjDestroy();
            gameManagerObj.view5CommonObjDestroy();
            gameManagerObj.gbmBg.functionName="";


			//++view5//
        }else if(paramViewNumber == 5) {

			// Gear and snow crystal belong to view 6, so they are dropped when arriving from view
			// 6.
			if(goGear) {
				Destroy(goGear);
				goGear = null;
			}

			if(gameManagerObj.goSnowCrystal) {
				Destroy(gameManagerObj.goSnowCrystal);
				gameManagerObj.goSnowCrystal = null;
			}

            // The box only appears while item 1 is not yet owned, so after itemGet("Item1") view 5
            // stays empty.
            if (gameManagerObj.item1GetFlg == false) {
			    gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/Box");
			    goBox = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
			    gameManagerObj.ajustInstantiateObj(goBox,gameManagerObj.goPanelView1,new Vector3(0,0,0));
            }

            gameManagerObj.view4CommonObjDestroy();
            gameManagerObj.view6CommonObjDestroy();
            gameManagerObj.gbmBg.functionName="";

			
			//++view6//
		}else if(paramViewNumber == 6) {
            if(goBox) {
                Destroy(goBox);
                goBox = null;
            }

            //カーテン操作
            if (curtainMekuri == "Close") {
                // The curtain sprite is owned by the manager, so the rolled-up look is applied
                // again on each entry while curtainMekuri is "Close".
                newCurtainAtlas = (UIAtlas)goCurtainNewAtlasPrefab.GetComponent("UIAtlas");
                gameManagerObj.uisCurtain.atlas = newCurtainAtlas;
                gameManagerObj.uisCurtain.spriteName = "stg10_bg6_CurtainMekuri";

                // The gear behind the rolled curtain is recreated only if item 4 is not owned and
                // none is on screen.
                if (gameManagerObj.item4GetFlg == false && !goGear) {
			        gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/Gear");
			        goGear = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
			        gameManagerObj.ajustInstantiateObj(goGear,gameManagerObj.goPanelView1,new Vector3(0,0,0));
                }
            }

			// After the countdown starts, view 6 always shows the snow crystal, built from the
			// manager's prefab if it is missing.
			if(bEntranceOpenOKFlg && !gameManagerObj.goSnowCrystal) {
				gameManagerObj.goSnowCrystal = (GameObject)Instantiate(gameManagerObj.goSnowCrystalPrefab,transform.position,transform.rotation);
				gameManagerObj.ajustInstantiateObj(gameManagerObj.goSnowCrystal,gameManagerObj.goPanelView1,new Vector3(0,0,0));
			}

			gameManagerObj.view5CommonObjDestroy();
            gameManagerObj.view7CommonObjDestroy();
            gameManagerObj.gbmBg.functionName="";
            // The background collider is disabled in view 6 and enabled again in view 1.
            gameManagerObj.bcBg.enabled = false;

			// Points the right curtain's collider at rightCurtainClick in this class each time
			// view 6 is entered.
			gbmCurtainRightCollider = (GameButtonManager)gameManagerObj.goCurtainRightCollider.GetComponent ("GameButtonManager");
			gbmCurtainRightCollider.functionName="rightCurtainClick";


			//++view7//
		}else if(paramViewNumber == 7) {

			// Gear and snow crystal belong to view 6, so they are removed when the player steps to
			// 7.
			if(goGear) {
				Destroy(goGear);
				goGear = null;
			}

			if(gameManagerObj.goSnowCrystal) {
				Destroy(gameManagerObj.goSnowCrystal);
				gameManagerObj.goSnowCrystal = null;
			}

			gameManagerObj.view1CommonObjDestroy();
			gameManagerObj.view6CommonObjDestroy();
			gameManagerObj.gbmBg.functionName="";
        }

        // Runs after every view change so the assets of the prefabs destroyed above can be
        // unloaded.
        Resources.UnloadUnusedAssets();
    }

    //-------------------------------------
    //ドアをクリックしたときの処理
    private IEnumerator doorClick() {
		// Before the countdown this is the normal door click; after it, clicking the door ends the
		// stage with normal ending 1.
		if(bEntranceOpenOKFlg == false) {
			gameManagerObj.baseDoorClick();
            
		}else {
			// bZoomFlg stays true for the whole 4.7-second sequence (1.5 + 1.2 + 2) until the
			// scene is replaced.
			gameManagerObj.bZoomFlg = true;

            //SEの再生
			AudioMng.instance.playSE("asShineSE");

            //カウントダウン削除
			Destroy(goCountDown);
			goCountDown = null;

			Destroy(goBackRed);
			goBackRed = null;

			// Clearing this stops Update from starting new flash cycles; a cycle already waiting
			// ends at its destroyed-object check.
			bCountDownStartFlg = false;

			//BGMの停止
            AudioMng.instance.BGMsource.Stop();

			//ドアの画像を変更
			gameManagerObj.uisDoor = (UISprite)gameManagerObj.goDoor.GetComponent("UISprite");
		    // The opened-door sprite lives in a separate atlas, so the atlas is swapped before the
		    // sprite name is set.
		    newDoorOpenAtlas = (UIAtlas)goDoorOpenAtlasPrefab.GetComponent("UIAtlas");
			gameManagerObj.uisDoor.atlas = newDoorOpenAtlas;
			gameManagerObj.uisDoor.spriteName = "bg1_Open1";

			//ドアのアニメーションを再生
			gameManagerObj.uisaDoor = (UISpriteAnimation)gameManagerObj.goDoor.GetComponent("UISpriteAnimation");
			// Turning on the sprite animation component starts the door opening animation from
			// bg1_Open1.
			gameManagerObj.uisaDoor.enabled = true;

			yield return new WaitForSeconds(1.5F);

			//ドアの画像のフェードイン
			gameManagerObj.uisDoor.alpha = 0F;
			TweenAlpha.Begin (gameManagerObj.goDoor,1.2F, 1F);
			yield return new WaitForSeconds (1.2F);


			//管理棟画面作成
			if(!gameManagerObj.goWhite) {
				// Builds the full-screen white overlay on goUIPanel only if none exists, then
				// fades it in over 1 second.
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/White");
				gameManagerObj.goWhite = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
				gameManagerObj.ajustInstantiateObj(gameManagerObj.goWhite,gameManagerObj.goUIPanel,new Vector3(0,0,0));
			}
			
			TweenAlpha.Begin (gameManagerObj.goWhite,1F, 1F);
			yield return new WaitForSeconds (2F);

			gameManagerObj.bZoomFlg = false;

			// Set just before the scene load so the opening scene can read which ending was
			// reached.
			GameinfoScript.bNomalEnd1Flg = true;

            //success画面へ遷移
			Application.LoadLevel("OpenningScene");
		}
    }

    //-------------------------------------
    //アイテム入手時のスーパークラス参照と代入用関数
    private void itemGet(string itemType) {
        // Sets the icon sprite and removes the object that was picked up, has the manager record
        // the item, then reopens the zoom it came from. An item that is already owned returns here
        // with no sound and no second baseItemGet.
        switch(itemType) {
			case "Item1":
				//既に持ってた時の処理
				if(gameManagerObj.item1GetFlg) {
					// Returns from the whole method, so nothing after the switch runs for an item
					// that is already owned.
					return;
				}

				gameManagerObj.iconSpriteName = "Iconitem_stg10_Box";
				Destroy(goBox);
				goBox = null;
				break;

			case "Item2":
				//既に持ってた時の処理
				if(gameManagerObj.item2GetFlg) {
					return;
				}

				gameManagerObj.iconSpriteName = "Iconitem_stg10_Tube";
				Destroy(goTube);
				goTube = null;
				break;

			case "Item3":
				//既に持ってた時の処理
				if(gameManagerObj.item3GetFlg) {
					return;
				}

				gameManagerObj.iconSpriteName = "Iconitem_stg10_Kushi";
				Destroy(goKushi);
				goKushi = null;
				break;	

			case "Item4":
				//既に持ってた時の処理
				if(gameManagerObj.item4GetFlg) {
					return;
				}

				gameManagerObj.iconSpriteName = "Iconitem_stg10_Gear";
				Destroy(goGear);
				goGear = null;
				break;	

			case "Item5":
				//既に持ってた時の処理
				if(gameManagerObj.item5GetFlg) {
					return;
				}

				// The ice pick object is not destroyed here; zoomStartClick("Bag") below runs
				// zmObjAllNoneActive, which destroys it.
				gameManagerObj.iconSpriteName = "Iconitem_IcePic";
				break;	

			case "Item6":
				//既に持ってた時の処理
				if(gameManagerObj.item6GetFlg) {
					return;
				}

				gameManagerObj.iconSpriteName = "Iconitem_stg10_Bar";
				Destroy(goBar);
				goBar = null;
				break;
        
			case "Item7":
				//既に持ってた時の処理
				if(gameManagerObj.item7GetFlg) {
					return;
				}

				gameManagerObj.iconSpriteName = "Iconitem_stg10_SnowCrystalRainbow";
				if(goCrystal) {
					Destroy(goCrystal);
					goCrystal =  null;
				}
				break;	

			case "Item8":
				//既に持ってた時の処理
				if(gameManagerObj.item8GetFlg) {
					return;
				}

				gameManagerObj.iconSpriteName = "Iconitem_stg10_Rose";
				break;
		}

        // Called after the switch so iconSpriteName holds the icon chosen for this item.
        gameManagerObj.baseItemGet(itemType,gameManagerObj.iconSpriteName);

		// Each item, other than the box and gear which are picked up from the view itself, sends
		// the player back to the zoom it was found in, now without the picked-up object.
		if(itemType == "Item2") {
			zoomArr = new string[] { "1", "Crystal"};
			zoomStartClick (zoomArr);
		}else if(itemType == "Item3") {
			zoomArr = new string[] { "1", "AngelUnder"};
			zoomStartClick (zoomArr);
			// Opening the AngelUnder zoom builds or shows the lock overlay, so it is destroyed
			// right after and the shelf cover is shown open.
			gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen";
			gameManagerObj.gbmZmAngelUnder.strArgument = "Close";

			Destroy (goZmLockOnAngel);
			goZmLockOnAngel = null;
		}else if(itemType == "Item5") {
			zoomArr = new string[] { "1", "Bag"};
			zoomStartClick (zoomArr);
			// Shows the bag open and sets the cover button's argument to "Close", so the next
			// click on it closes the bag.
			gameManagerObj.uisZmBag.spriteName = "bg1_ZmBagOpen";
			gameManagerObj.gbmZmBag.strArgument = "Close";
		}else if(itemType == "Item6") {
			zoomArr = new string[] { "1", "Throne"};
			zoomStartClick (zoomArr);
		}else if(itemType == "Item7") {
			zoomArr = new string[] { "1", "AngelTop"};
			zoomStartClick (zoomArr);
		}else if(itemType == "Item8") {
			zoomArr = new string[] { "1", "Nics"};
			zoomStartClick (zoomArr);

			//女優の概要欄で作った穴を再現する
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View8/HoleOnZmNics");
			// Rebuilds only the first hole layer; the numbered layers from nicsClick are not
			// rebuilt here.
			goHoleView8 = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
			gameManagerObj.ajustInstantiateObj(goHoleView8,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
		}

		// Played after all the updates above, for every item not already owned.
		AudioMng.instance.playSE("asItemGetSE");
    }

    //-------------------------------------
    //アイテム選択時のスーパークラス参照と代入用関数
    private void itemChoiceOn(string[] argumentArr) {
        // Throws FormatException if argumentArr[0] is not an integer; the whole array is passed on
        // to the manager unchanged.
        int iZoomNumber = int.Parse(argumentArr[0]);
        string strZoomType = argumentArr[1];
        gameManagerObj.baseItemChoiceOn(argumentArr);
    }
    //-------------------------------------
    //ズーム画面へ遷移し、ズーム画面変更用関数
    private void zoomStartClick(string[] argumentArr) {

		//カイ退室時と湖を調べてないときは水晶を調べられないように
        if(gameManagerObj.GCtalkingframemanager.SetGetTalkFlg == true && bKaiRoomFlg == true) {
			// Zooms are blocked while the manager's SetGetTalkFlg is true once Kai's room has been
			// reached.
			return;
		}


        // argumentArr is {zoom number, zoom type}, e.g. {"1", "Crystal"}; int.Parse throws if the
        // first element is not numeric.
        int iZoomNumber = int.Parse(argumentArr[0]);
        string strZoomType = argumentArr[1];

        // Clears every stage-specific zoom object before the manager builds the new zoom, so
        // objects from two zooms never share the panel.
        zmObjAllNoneActive();

        gameManagerObj.baseZoomStartClick(strZoomType,iZoomNumber);

		switch(strZoomType) {

			case "Item1":
				// Dialogue index for the box: 42 until the box is owned and crafted; after step n
				// it is 42 + 4 + n, e.g. step 3 gives 49, which is the same line createMusicBox
				// showed for step 3 (46 + n).
				int iBox = 42;
                gameManagerObj.uisZmItem1Img.spriteName = "item_stg10_Box";

                if (gameManagerObj.item1GetFlg) {
                    // Once the box is owned, tapping its zoom image runs createMusicBox, which
                    // checks which item is selected.
                    gameManagerObj.gbmZmItem1.functionName = "createMusicBox";
                    gameManagerObj.gbmZmItem1.intArgument = 0;
                    gameManagerObj.gbmZmItem1.strArgument = "";

                    //オルゴールカウント
                    if (iMusicBoxStep >= 1) { 
                        gameManagerObj.uisZmItem1Img.spriteName = "item_stg10_MusicBox" + iMusicBoxStep.ToString();
                        iBox += 4 + iMusicBoxStep;
                    } 
                }

				gameManagerObj.GCtalkingframemanager.StartTalkingSolo (iBox,"Item");
				// Closing the dialogue footer calls zoomEndClick with the same type and number, so
				// the zoom closes through this class's cleanup.
				gameManagerObj.gbmSerifFotter.functionName="zoomEndClick";
				gameManagerObj.gbmSerifFotter.strArgument = strZoomType;
				gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
				break;

			case "Item2":
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo (43,"Item");
				gameManagerObj.gbmSerifFotter.functionName="zoomEndClick";
				gameManagerObj.gbmSerifFotter.strArgument = strZoomType;
				gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
				gameManagerObj.uisZmItem2Img.spriteName = "item_stg10_Tube";
				break;

			case "Item3":
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo (44,"Item");
				gameManagerObj.gbmSerifFotter.functionName="zoomEndClick";
				gameManagerObj.gbmSerifFotter.strArgument = strZoomType;
				gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
				gameManagerObj.uisZmItem3Img.spriteName = "item_stg10_Kushi";
				break;

			case "Item4":
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo (45,"Item");
				gameManagerObj.gbmSerifFotter.functionName="zoomEndClick";
				gameManagerObj.gbmSerifFotter.strArgument = strZoomType;
				gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
				gameManagerObj.uisZmItem4Img.spriteName = "item_stg10_Gear";
				break;

			case "Item5":
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo (17,"Item");
				gameManagerObj.gbmSerifFotter.functionName="zoomEndClick";
				gameManagerObj.gbmSerifFotter.strArgument = strZoomType;
				gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;

				// The pick offers icePickClick only until it has been changed; after that
				// icePickClick points the button at createHummer.
				if(gameManagerObj.item5GetFlg && !bIcePickChangeFlg){
					gameManagerObj.gbmZmItem5.functionName="icePickClick";
					gameManagerObj.gbmZmItem5.intArgument = 0;
					gameManagerObj.gbmZmItem5.strArgument = "";
				}

				gameManagerObj.uisZmItem5Img.spriteName = "item_IcePic";

				break;

			case "Item6":
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo (46,"Item");
				gameManagerObj.gbmSerifFotter.functionName="zoomEndClick";
				gameManagerObj.gbmSerifFotter.strArgument = strZoomType;
				gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
				gameManagerObj.uisZmItem6Img.spriteName = "item_stg10_Bar";
				break;

			case "Item7":
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo (52,"Item");
				gameManagerObj.gbmSerifFotter.functionName="zoomEndClick";
				gameManagerObj.gbmSerifFotter.strArgument = strZoomType;
				gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
				gameManagerObj.uisZmItem7Img.spriteName = "item_stg10_SnowCrystalRainbow";
				break;

			case "Item8":
				gameManagerObj.GCtalkingframemanager.StartTalkingSolo (53,"Item");
				gameManagerObj.gbmSerifFotter.functionName="zoomEndClick";
				gameManagerObj.gbmSerifFotter.strArgument = strZoomType;
				gameManagerObj.gbmSerifFotter.intArgument = iZoomNumber;
				gameManagerObj.uisZmItem8Img.spriteName = "item_stg10_Rose";
				break;

			case "Crystal":
				// The tube is placed in the Crystal zoom only while item 2 is not owned and no
				// tube is already shown.
				if(gameManagerObj.item2GetFlg == false && !goTube) {
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/Tube");
					goTube = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
					gameManagerObj.ajustInstantiateObj(goTube,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
				}
				break;

            // A new QueenText button is made on every QueenTop zoom; zoomEndClick("QueenTop") and
            // zmObjAllNoneActive destroy it.
            case "QueenTop":
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/QueenText");
                goQueenText = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
                gameManagerObj.ajustInstantiateObj(goQueenText,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
                break;

            // Closing this inner zoom goes back to QueenTop through zoomEndClick.
            case "QueenText":
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/ZmQueenText");
                goZmQueenText = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
                gameManagerObj.ajustInstantiateObj(goZmQueenText,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
                break;

			case "AngelTop":
				// Points the angel-top image at angelTopClick on every open, overriding whatever
				// the manager set.
				gbmZmAngelTop = (GameButtonManager)gameManagerObj.goZmAngelTop.GetComponent("GameButtonManager");
				gbmZmAngelTop.functionName = "angelTopClick";
				gbmZmAngelTop.intArgument = 0;
				gbmZmAngelTop.strArgument = "";

				// After the music box made the crystal appear, it is rebuilt on every AngelTop
				// zoom until item 7 is owned; the 0.01 s tween makes it visible almost at once.
				if(bCrystalApperFlg == true && !goCrystal && gameManagerObj.item7GetFlg == false) {					
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/SnowCrystal");
					goCrystal = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
					gameManagerObj.ajustInstantiateObj(goCrystal,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
        			TweenAlpha.Begin (goCrystal,0.01F, 1F);
				}
				break;
			case "AngelUnder":
				// zmObjAllNoneActive only hides the lock overlay, so an existing one is shown
				// again with its digits as they were, and a new one is built only when none
				// exists.
				if (!goZmLockOnAngel) {
					callLockOnAngel();
				} else {
					goZmLockOnAngel.SetActive (true);
				}
				break;

			case "Throne":
				// The bar is placed in the Throne zoom only while item 6 is not owned.
				if(gameManagerObj.item6GetFlg == false && !goBar) {
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/Bar");
					goBar = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
					gameManagerObj.ajustInstantiateObj(goBar,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
				}
				break;
			
            // A new hint button is created on each open; zoomEndClick("PoleLeft") destroys it.
            case "PoleLeft":
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/PoleLeftHint");
                goPoleLeftHint = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
                gameManagerObj.ajustInstantiateObj(goPoleLeftHint,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
                break;

			case "Lake":
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/LakePass");
				goLakePass = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
				gameManagerObj.ajustInstantiateObj(goLakePass,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
				break;

            // Builds the Nics zoom content; the hole layers and rose are added by nicsClick,
            // itemGet or zoomEndClick.
            case "Nics":
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View8/ZmNics");
                goZmNicsView8 = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
                gameManagerObj.ajustInstantiateObj(goZmNicsView8,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
                break;
		}

        Resources.UnloadUnusedAssets();

    }

    /// <summary>
    /// Builds the angel-shelf lock overlay from the Stage6 prefab and binds its four digit images
    /// to the manager's "Right" lock fields, which baseInputLockRightPanel then updates as digits
    /// are entered.
    /// </summary>
    private void callLockOnAngel() {
		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage6/ZmLockOnDevil");
		goZmLockOnAngel = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
		gameManagerObj.ajustInstantiateObj(goZmLockOnAngel,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
		gameManagerObj.goZmLockNumRight1 = goZmLockOnAngel.transform.FindChild("ImgNum1").gameObject;
		gameManagerObj.goZmLockNumRight2 = goZmLockOnAngel.transform.FindChild("ImgNum2").gameObject;
		gameManagerObj.goZmLockNumRight3 = goZmLockOnAngel.transform.FindChild("ImgNum3").gameObject;
		gameManagerObj.goZmLockNumRight4 = goZmLockOnAngel.transform.FindChild("ImgNum4").gameObject;
		gameManagerObj.uisZmLockNumRight1 = (UISprite)gameManagerObj.goZmLockNumRight1.GetComponent("UISprite");
		gameManagerObj.uisZmLockNumRight2 = (UISprite)gameManagerObj.goZmLockNumRight2.GetComponent("UISprite");
		gameManagerObj.uisZmLockNumRight3 = (UISprite)gameManagerObj.goZmLockNumRight3.GetComponent("UISprite");
		gameManagerObj.uisZmLockNumRight4 = (UISprite)gameManagerObj.goZmLockNumRight4.GetComponent("UISprite");
		// Each digit image shows the stored value, e.g. iLockNumberRight1 = 7 gives sprite
		// "Number7", so a rebuilt lock keeps the digits entered before.
		gameManagerObj.uisZmLockNumRight1.spriteName = "Number" + gameManagerObj.iLockNumberRight1.ToString();
		gameManagerObj.uisZmLockNumRight2.spriteName = "Number" + gameManagerObj.iLockNumberRight2.ToString();
		gameManagerObj.uisZmLockNumRight3.spriteName = "Number" + gameManagerObj.iLockNumberRight3.ToString();
		gameManagerObj.uisZmLockNumRight4.spriteName = "Number" + gameManagerObj.iLockNumberRight4.ToString();
	}

    //-------------------------------------
    //ズーム画面終了時用関数
    private void zoomEndClick(string[] argumentArr) {
        // Lets the manager close the zoom first, then removes this zoom's stage objects. For an
        // item zoom whose item is not yet owned, the source zoom opens again with its object.
        int iZoomNumber = int.Parse(argumentArr[0]);
        string strZoomType = argumentArr[1];

        gameManagerObj.baseZoomEndClick(strZoomType,iZoomNumber);
		// Both zoom flags are cleared for any zoom type that closes.
		bItem1ZoomFlg = false;
		bItem2ZoomFlg = false;
        
        switch(strZoomType) {

			case "Item2":
				// Closing the tube item zoom returns to the Crystal zoom only while item 2 is not
				// owned, so the tube can still be taken.
				if(gameManagerObj.item2GetFlg == false) {
					zoomArr = new string[] { "1", "Crystal"};
					zoomStartClick (zoomArr);
				}
				break;

			// Goes back to the opened shelf without its lock overlay and adds the comb if none is
			// shown.
			case "Item3":
                if (gameManagerObj.item3GetFlg == false) {
					zoomArr = new string[] { "1", "AngelUnder"};
					zoomStartClick (zoomArr);
					gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen";
					gameManagerObj.gbmZmAngelUnder.strArgument = "Close";

					Destroy (goZmLockOnAngel);
					goZmLockOnAngel = null;

					if(!goKushi) {
						gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/Kushi");
						goKushi = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
						gameManagerObj.ajustInstantiateObj(goKushi,gameManagerObj.goPanelView1,new Vector3(0,0,0));
					}
				}
				break;

			case "Item5":
                // Goes back to the open bag and brings back the ice pick, reusing a hidden one if
                // present.
                if (gameManagerObj.item5GetFlg == false) {
					zoomArr = new string[] { "1", "Bag"};
					zoomStartClick (zoomArr);
					gameManagerObj.uisZmBag.spriteName = "bg1_ZmBagOpen";
					gameManagerObj.gbmZmBag.strArgument = "Close";

					if(!goIcePick) {
						gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Item/IcePick");
						goIcePick = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
						gameManagerObj.ajustInstantiateObj(goIcePick,gameManagerObj.goZmBag,new Vector3(0,0,0));
					}else {
						goIcePick.SetActive(true);
					}
				}
				break;

			case "Item6":
                if (gameManagerObj.item6GetFlg == false) {
					zoomArr = new string[] { "1", "Throne"};
					zoomStartClick (zoomArr);
				}
				break;

			case "Item7":
				if(gameManagerObj.item7GetFlg == false) {
					zoomArr = new string[] { "1", "AngelTop"};
					zoomStartClick (zoomArr);
				}
				break;

			// Goes back to the Nics zoom with the first hole layer and the rose rebuilt, since
			// zmObjAllNoneActive removed them.
			case "Item8":
				if(gameManagerObj.item8GetFlg == false) {
                    zoomArr = new string[] { "1", "Nics" };
					zoomStartClick (zoomArr);

					//女優の概要欄で作った穴を再現する
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View8/HoleOnZmNics");
					goHoleView8 = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
					gameManagerObj.ajustInstantiateObj(goHoleView8,gameManagerObj.goPanelZoom,new Vector3(0,0,0));

					//玉座の横に薔薇を再現
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View8/Rose");
					goRose = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
					gameManagerObj.ajustInstantiateObj(goRose,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
				}
				break;

			case "Throne":
                if (goBar){
                    Destroy(goBar);
                    goBar = null;
                }
				break;

			case "PoleLeft":
                if (goPoleLeftHint) {
                    Destroy(goPoleLeftHint);
                    goPoleLeftHint = null;
                }
				break;

			case "Crystal":
                if (goTube) {
                    Destroy(goTube);
                    goTube = null;
                }
				break;

			case "AngelTop":
                if (goCrystal) {
                    Destroy(goCrystal);
                    goCrystal = null;
                }
				break;

			// Destroys the overlay and clears the manager's cached digit references, since they
			// point into the overlay; callLockOnAngel binds them again on the next open.
			case "AngelUnder":
                Destroy(goZmLockOnAngel);
                goZmLockOnAngel = null;

				Destroy (gameManagerObj.goZmLockNumRight1);
				Destroy (gameManagerObj.goZmLockNumRight2);
				Destroy (gameManagerObj.goZmLockNumRight3);
				Destroy (gameManagerObj.goZmLockNumRight4);
				Destroy (gameManagerObj.uisZmLockNumRight1);
				Destroy (gameManagerObj.uisZmLockNumRight2);
				Destroy (gameManagerObj.uisZmLockNumRight3);
				Destroy (gameManagerObj.uisZmLockNumRight4);

				gameManagerObj.goZmLockNumRight1 = null;
				gameManagerObj.goZmLockNumRight2 = null;
				gameManagerObj.goZmLockNumRight3 = null;
				gameManagerObj.goZmLockNumRight4 = null;
				gameManagerObj.uisZmLockNumRight1 = null;
				gameManagerObj.uisZmLockNumRight2 = null;
				gameManagerObj.uisZmLockNumRight3 = null;
				gameManagerObj.uisZmLockNumRight4 = null;

                if (goKushi) {
                    Destroy(goKushi);
                    goKushi = null;
                }
				break;

            case "QueenTop":
                Destroy(goQueenText);
                goQueenText = null;
                break;

            case "QueenText":
                Destroy(goZmQueenText);
                goZmQueenText = null;
                // Closing the inner queen text returns to the QueenTop zoom instead of the view.
                zoomArr = new string[] { "1", "QueenTop" };
                zoomStartClick(zoomArr);
                break;

			case "Lake" :
                if (goLakePass) {
                    Destroy(goLakePass);
                    goLakePass = null;
                }
				break;

            // Removes every Nics overlay; iHoleStep keeps its value.
            case "Nics":
                if (goZmNicsView8) {
                    Destroy(goZmNicsView8);
                    goZmNicsView8 = null;
                }
                if (goHoleView8) {
                    Destroy(goHoleView8);
                    goHoleView8 = null;
                }
                if (goRose) {
                    Destroy(goRose);
                    goRose = null;
                }
                if (goHoleView8_1) {
                    Destroy(goHoleView8_1);
                    goHoleView8_1 = null;
                }
                if (goHoleView8_2) {
                    Destroy(goHoleView8_2);
                    goHoleView8_2 = null;
                }
                if (goHoleView8_3) {
                    Destroy(goHoleView8_3);
                    goHoleView8_3 = null;
                }
                if (goHoleView8_4) {
                    Destroy(goHoleView8_4);
                    goHoleView8_4 = null;
                }
                if (goHoleView8_5) {
                    Destroy(goHoleView8_5);
                    goHoleView8_5 = null;
                }
                break;

        }

        // Frees assets for the objects destroyed by the switch above.
        Resources.UnloadUnusedAssets();

        // After the music box played its tune in a zoom, closing the zoom restores the game BGM
        // once.
        if (bMusicBoxPlayFlg == true) {
            bMusicBoxPlayFlg = false;
            AudioMng.instance.playBGM("asGame");
        }
    }

    //-------------------------------------
    //ズーム画面表示オブジェクトを非アクティブ化
    private void zmObjAllNoneActive() {
        // Called at the start of every zoomStartClick: it hides the lock overlay so its digits
        // survive, and destroys each other stage zoom object, nulling the fields so later checks
        // see them as gone.
        gameManagerObj.baseZmObjAllNoneActive();
		if(goZmLockOnAngel) {		
			goZmLockOnAngel.SetActive(false);
		}

		if(goIcePick) {
			Destroy (goIcePick);
			goIcePick = null;
		}

        if (goQueenText) {
            Destroy(goQueenText);
            goQueenText = null;
        }
        if (goLakePass) {
            Destroy(goLakePass);
            goLakePass = null;
        }
        if (goBar) {
            Destroy(goBar);
            goBar = null;
        }
        if (goKushi) {
            Destroy(goKushi);
            goKushi = null;
        }
        if (goZmQueenText) {
            Destroy(goZmQueenText);
            goZmQueenText = null;
        }
        if (goPoleLeftHint) {
            Destroy(goPoleLeftHint);
            goPoleLeftHint = null;
        }
        if (goTube) {
            Destroy(goTube);
            goTube = null;
        }
        if (goZmNicsView8) {
            Destroy(goZmNicsView8);
            goZmNicsView8 = null;
        }
        if (goRose) {
            Destroy(goRose);
            goRose = null;
        }

        //概要欄ねんど
        if (goHoleView8) {
            Destroy(goHoleView8);
            goHoleView8 = null;
        }
        if (goHoleView8_1) {
            Destroy(goHoleView8_1);
            goHoleView8_1 = null;
        }
        if (goHoleView8_2) {
            Destroy(goHoleView8_2);
            goHoleView8_2 = null;
        }
        if (goHoleView8_3) {
            Destroy(goHoleView8_3);
            goHoleView8_3 = null;
        }
        if (goHoleView8_4) {
            Destroy(goHoleView8_4);
            goHoleView8_4 = null;
        }
        if (goHoleView8_5) {
            Destroy(goHoleView8_5);
            goHoleView8_5 = null;
        }
        if (goCrystal) {
            Destroy(goCrystal);
            goCrystal = null;
        }
    }

    //-------------------------------------
    //オルゴール生成
    private void createMusicBox() {
        // Five ordered steps, each needing one selected item and the exact current step: item 4 at
        // 0, item 2 at 1, item 3 at 2, item 6 at 3, item 5 at 4 once the pick is changed. A wrong
        // item or order does nothing unless the box is complete, in which case the tune plays.
        if (gameManagerObj.bItem4ChoiceFlg == true && iMusicBoxStep == 0) {

            // Each step spends the selected item: icon and zoom object are destroyed and the
            // choice flag is cleared, so the same item cannot be used twice.
            gameManagerObj.costItemIcon(gameManagerObj.item4IconObj, gameManagerObj.item4IconGbm);
            Destroy(gameManagerObj.item4IconObj);
            Destroy(gameManagerObj.goZmItem4);
            gameManagerObj.item4IconObj = null;
            gameManagerObj.goZmItem4 = null;
            gameManagerObj.bItem4ChoiceFlg = false;

			gameManagerObj.uisZmItem1Img.spriteName="item_stg10_MusicBox1";
            gameManagerObj.uisItem1Icon.spriteName = "Iconitem_stg10_MusicBox1";
            // Step 1 shows dialogue 47; zoomStartClick then shows 42 + 4 + 1 = 47 again when the
            // box is reopened.
            iMusicBoxStep++;
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(47,"Item");
            gameManagerObj.gbmSerifFotter.functionName="zoomEndClick";
            gameManagerObj.gbmSerifFotter.strArgument = "Item1";
            gameManagerObj.gbmSerifFotter.intArgument = 1;

            AudioMng.instance.playSE("asItemGetSE");
        }else if (gameManagerObj.bItem2ChoiceFlg == true && iMusicBoxStep == 1) {
            gameManagerObj.costItemIcon(gameManagerObj.item2IconObj, gameManagerObj.item2IconGbm);
            Destroy(gameManagerObj.item2IconObj);
            Destroy(gameManagerObj.goZmItem2);
            gameManagerObj.item2IconObj = null;
            gameManagerObj.goZmItem2 = null;
            gameManagerObj.bItem2ChoiceFlg = false;

			gameManagerObj.uisZmItem1Img.spriteName="item_stg10_MusicBox2";
            gameManagerObj.uisItem1Icon.spriteName = "Iconitem_stg10_MusicBox2";
            iMusicBoxStep++;
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(48,"Item");
            gameManagerObj.gbmSerifFotter.functionName="zoomEndClick";
            gameManagerObj.gbmSerifFotter.strArgument = "Item1";
            gameManagerObj.gbmSerifFotter.intArgument = 1;

            AudioMng.instance.playSE("asItemGetSE");
        } else if (gameManagerObj.bItem3ChoiceFlg == true && iMusicBoxStep == 2) {
            gameManagerObj.costItemIcon(gameManagerObj.item3IconObj, gameManagerObj.item3IconGbm);
            Destroy(gameManagerObj.item3IconObj);
            Destroy(gameManagerObj.goZmItem3);
            gameManagerObj.item3IconObj = null;
            gameManagerObj.goZmItem3 = null;
            gameManagerObj.bItem3ChoiceFlg = false;

			gameManagerObj.uisZmItem1Img.spriteName="item_stg10_MusicBox3";
            gameManagerObj.uisItem1Icon.spriteName = "Iconitem_stg10_MusicBox3";
            iMusicBoxStep++;
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(49,"Item");
            gameManagerObj.gbmSerifFotter.functionName="zoomEndClick";
            gameManagerObj.gbmSerifFotter.strArgument = "Item1";
            gameManagerObj.gbmSerifFotter.intArgument = 1;

            AudioMng.instance.playSE("asItemGetSE");
        } else if (gameManagerObj.bItem6ChoiceFlg == true && iMusicBoxStep == 3) {
            gameManagerObj.costItemIcon(gameManagerObj.item6IconObj, gameManagerObj.item6IconGbm);
            Destroy(gameManagerObj.item6IconObj);
            Destroy(gameManagerObj.goZmItem6);
            gameManagerObj.item6IconObj = null;
            gameManagerObj.goZmItem6 = null;
            gameManagerObj.bItem6ChoiceFlg = false;

			gameManagerObj.uisZmItem1Img.spriteName="item_stg10_MusicBox4";
            gameManagerObj.uisItem1Icon.spriteName = "Iconitem_stg10_MusicBox4";
            iMusicBoxStep++;
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(50,"Item");
            gameManagerObj.gbmSerifFotter.functionName="zoomEndClick";
            gameManagerObj.gbmSerifFotter.strArgument = "Item1";
            gameManagerObj.gbmSerifFotter.intArgument = 1;

            AudioMng.instance.playSE("asItemGetSE");
        } else if (gameManagerObj.bItem5ChoiceFlg == true && iMusicBoxStep == 4 && bIcePickChangeFlg == true) {
            gameManagerObj.costItemIcon(gameManagerObj.item5IconObj, gameManagerObj.item5IconGbm);
            Destroy(gameManagerObj.item5IconObj);
            Destroy(gameManagerObj.goZmItem5);
            gameManagerObj.item5IconObj = null;
            gameManagerObj.goZmItem5 = null;
            gameManagerObj.bItem5ChoiceFlg = false;

			gameManagerObj.uisZmItem1Img.spriteName="item_stg10_MusicBox5";
            gameManagerObj.uisItem1Icon.spriteName = "Iconitem_stg10_MusicBox5";
            iMusicBoxStep++;
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(51,"Item");
            gameManagerObj.gbmSerifFotter.functionName="zoomEndClick";
            gameManagerObj.gbmSerifFotter.strArgument = "Item1";
            gameManagerObj.gbmSerifFotter.intArgument = 1;

            AudioMng.instance.playSE("asItemGetSE");
			// Completing the box unlocks the crystal in angelTopClick and the tear in kaiTap.
			bMusicBoxCompFlg = true;
        } else {
            // Tapping a finished box without a valid item starts the tune; zoomEndClick later
            // restores the game BGM.
            if (bMusicBoxCompFlg == true) {
                bMusicBoxPlayFlg = true;
                AudioMng.instance.playBGM("asMusicSE");
            }
        }
    }
    
    //-------------------------------------
    //女神の持っているもの調べる際に行われる観察処理
    private IEnumerator angelTopClick() {
		// Only the box selected as the item, once complete, makes the crystal appear, and only the
		// first time; every other case shows common zoom text 5.
		if(gameManagerObj.bItem1ChoiceFlg == true) {
			if(bMusicBoxCompFlg == true && bCrystalApperFlg == false) {
                // Set before the first yield so a second tap during the 1.1 s wait falls to the
                // common text instead of building a second crystal.
                bCrystalApperFlg = true;
                AudioMng.instance.playBGM("asMusicSE");
				yield return new WaitForSeconds (1.1F);

					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/AngelTopShine");
					goAngelTopShine = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
					gameManagerObj.ajustInstantiateObj(goAngelTopShine,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
					TweenAlpha.Begin (goAngelTopShine,1F, 1F);

					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/SnowCrystal");
					goCrystal = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
					gameManagerObj.ajustInstantiateObj(goCrystal,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
					TweenAlpha.Begin (goCrystal,1F, 1F);

                AudioMng.instance.playSE("asShineSE");
					yield return new WaitForSeconds (1.0F);
					TweenAlpha.Begin (goAngelTopShine,1F, 0F);
                    // Marks the tune as playing so closing the zoom restores the game BGM.
                    bMusicBoxPlayFlg = true;
					yield return new WaitForSeconds (1.0F);
					Destroy(goAngelTopShine);
					goAngelTopShine = null;

			}else {
				// Covers a box that is not finished or a crystal that already appeared.
				zoomArr = new string[] { "5", "Common"};
				gameManagerObj.zoomText(zoomArr);
			}
        }else {
			zoomArr = new string[] { "5", "Common"};
			gameManagerObj.zoomText(zoomArr);
        }
    }

    //-------------------------------------
    //アイスピック選択
    private void icePickClick() {
        //既に変更済みの際の処理
		if(bIcePickChangeFlg == true) {
			return;
		}

		// Changes the ice pick once: atlas and sprites switch to the handle version, the dialogue
		// footer closes the Item5 zoom, and the button is pointed at createHummer.
		newItem5Atlas = (UIAtlas)goItem5NewAtlasPrefab.GetComponent("UIAtlas");
        gameManagerObj.uisZmItem5Img.atlas = newItem5Atlas;
		bIcePickChangeFlg = true;
		gameManagerObj.uisZmItem5Img.spriteName="item_stg8_IcePicHandle";
		gameManagerObj.uisItem5Icon.spriteName="Iconitem_stg8_IcePicHandle";
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo (33,"Item");
		gameManagerObj.gbmSerifFotter.functionName="zoomEndClick";
		gameManagerObj.gbmSerifFotter.strArgument = "Item5";
		gameManagerObj.gbmSerifFotter.intArgument = 1;
		// createHummer has an empty body, so later taps on the changed pick do nothing.
		gameManagerObj.gbmZmItem5.functionName = "createHummer";
		gameManagerObj.gbmZmItem5.intArgument = 0;
		gameManagerObj.gbmZmItem5.strArgument = "";

        AudioMng.instance.playSE("asItemGetSE");
	}

    //-------------------------------------
    //かばんをクリックしたときの処理
    private void bagClick(string actType) {
        // The manager opens or closes the bag first; this class then only hides or shows the ice
        // pick inside it.
        gameManagerObj.baseBagClick(actType);

        // Closing hides the pick instead of destroying it, so reopening reuses the same object.
        if (actType=="Close") {
			if(goIcePick) {
				goIcePick.SetActive(false);
			}
        }else if (actType=="Open" && gameManagerObj.item5GetFlg == false){
			if(!goIcePick) {
				gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Item/IcePick");
				goIcePick = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
				gameManagerObj.ajustInstantiateObj(goIcePick,gameManagerObj.goZmBag,new Vector3(0,0,0));
			}else {
				goIcePick.SetActive(true);
			}
        }
    }
    
    //-------------------------------------
    //窓をクリックしたときの処理
    private void windowClick() {
        gameManagerObj.baseWindowClick();
    }
    
    //-------------------------------------
    //棒付きをクリック
    private void poleClick(string actType){
		// While locked, plays lock dialogue 14 and the lock sound; otherwise the manager handles
		// the click.
		if(gameManagerObj.bView2PoleLockFlg == true) {
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo (14,"Common");
			AudioMng.instance.playSE("asDoorLockSE");
		}else {
			gameManagerObj.basePoleClick(actType);
		}
    }

    //-------------------------------------
    //悪魔の棚をクリック
    private void devilShelfClick(string actType){
		// Same lock check as poleClick, using the devil lock flag.
		if(gameManagerObj.bLockOnDevilLockFlg == true) {
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo (14,"Common");
			AudioMng.instance.playSE("asDoorLockSE");
		}else {
			gameManagerObj.baseDevilShelfClick(actType);
		}
    }

    //--------------------------------------
    //♚の棚をクリック
    private void queenShelfClick(string actType){
		// Same lock check, using the queen lock flag, which Start leaves false.
		if(gameManagerObj.bLockOnQueenLockFlg == true) {
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo (14,"Common");
			AudioMng.instance.playSE("asDoorLockSE");
		}else {
			gameManagerObj.baseQueenShelfClick(actType);
		}
    }

    
	//-------------------------------------
    //鎌の棚をクリック
    private void angelShelfClick(string actType){
		// Closing the shelf hides the comb and shows the lock overlay again; opening places the
		// comb if not owned and removes the overlay.
		if(gameManagerObj.bLockOnAngelLockFlg == true) {
			gameManagerObj.GCtalkingframemanager.StartTalkingSolo (14,"Common");
			AudioMng.instance.playSE("asDoorLockSE");
		}else {
			gameManagerObj.baseAngelShelfClick(actType);
			// Reactivates a hidden overlay so entered digits stay, and builds one only if none
			// exists.
			if(actType=="Close") {

				Destroy(goKushi);
				goKushi = null;

				if (goZmLockOnAngel){
					goZmLockOnAngel.SetActive(true);
				}else {
					callLockOnAngel ();
				}
				
			}else if(actType=="Open"){

				// The comb goes on View1 only while item 3 is not owned and none is already shown.
				if(gameManagerObj.item3GetFlg == false && !goKushi) {
					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/Kushi");
					goKushi = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
					gameManagerObj.ajustInstantiateObj(goKushi,gameManagerObj.goPanelView1,new Vector3(0,0,0));
				}

				Destroy(goZmLockOnAngel);
				goZmLockOnAngel = null;
			}	
		}
    }

    //-------------------------------------
    //鎌の向かいをクリック
    private void passOnAngelClick() {
		// Plays dialogue 0 from the "Stg09" set.
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo (0,"Stg09");
    }

    //-------------------------------------
    //Stage10の6番目の扉をクリックしたときの処理
    private IEnumerator view6DoorClick() {
		// Three cases: after the countdown every tap counts and the seventh raises the door;
		// before it, the selected crystal opens the door; anything else goes to the manager.
		// bZoomFlg stays true until the chosen case finishes.
		gameManagerObj.bZoomFlg = true;

        //開き戸アニメーション可能フラグがTrueの場合は開き戸アニメーションを開始
 		if(bEntranceOpenOKFlg == true) {

			gameManagerObj.GCtalkingframemanager.StartTalking(34);

			// For example the sixth tap only plays dialogue 34 and the lock sound, while the
			// seventh sets bView8ReturnFlg and starts the door animation.
			iView6DoorTapCnt++;
			if(iView6DoorTapCnt >= 7) {

				bView8ReturnFlg = true;
				
				// goBg6DoorBack guards the animation so later taps only repeat the dialogue;
				// bMoveOKFlg is set false before the animation so view changes are blocked during
				// it.
				if(!goBg6DoorBack) {
					//アニメーション用フラグ落とす前に行動するスクリプト起動していたら行動不可に
					bMoveOKFlg = false;

					gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/bg6DoorBack");
					goBg6DoorBack = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
					gameManagerObj.ajustInstantiateObj(goBg6DoorBack,gameManagerObj.goPanelView1,new Vector3(0,0,0));

					// Door and all crystals rise together to local y 780 over 2 s after a 0.5 s
					// delay, finishing 2.5 s after this call.
					iTween.MoveTo (gameManagerObj.goDoorView6,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",0.5f));	
					iTween.MoveTo (gameManagerObj.goSnowCrystal,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",0.5f));	
					iTween.MoveTo (gameManagerObj.goCrystalBlackView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",0.5f));	
					iTween.MoveTo (gameManagerObj.goCrystalBlueView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",0.5f));	
					iTween.MoveTo (gameManagerObj.goCrystalGreenView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",0.5f));	
					iTween.MoveTo (gameManagerObj.goCrystalOrangeView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",0.5f));	
					iTween.MoveTo (gameManagerObj.goCrystalPinkView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",0.5f));	
					iTween.MoveTo (gameManagerObj.goCrystalPurpleView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",0.5f));	
					iTween.MoveTo (gameManagerObj.goCrystalRedView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",0.5f));	
					iTween.MoveTo (gameManagerObj.goCrystalYellowView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",0.5f));	
					// Waits 1.5 + 3.8 = 5.3 s in all before the crystals are destroyed, after the
					// 2.5 s rise has finished.
					yield return new WaitForSeconds(1.5F);
					AudioMng.instance.playSE("asGoGoGoSE");
        			iTween.ShakePosition (gameManagerObj.goBg,iTween.Hash("x",0.02F,"time",5.5F));
					yield return new WaitForSeconds(3.8F);
					Destroy(gameManagerObj.goSnowCrystal);
					Destroy(gameManagerObj.goCrystalBlackView6Door);
					Destroy(gameManagerObj.goCrystalBlueView6Door);
					Destroy(gameManagerObj.goCrystalGreenView6Door);
					Destroy(gameManagerObj.goCrystalOrangeView6Door);
					Destroy(gameManagerObj.goCrystalPinkView6Door);
					Destroy(gameManagerObj.goCrystalPurpleView6Door);
					Destroy(gameManagerObj.goCrystalRedView6Door);
					Destroy(gameManagerObj.goCrystalYellowView6Door);
					gameManagerObj.goSnowCrystal = null;
					gameManagerObj.goCrystalBlackView6Door = null;
					gameManagerObj.goCrystalBlueView6Door = null;
					gameManagerObj.goCrystalGreenView6Door = null;
					gameManagerObj.goCrystalOrangeView6Door = null;
					gameManagerObj.goCrystalPinkView6Door = null;
					gameManagerObj.goCrystalPurpleView6Door = null;
					gameManagerObj.goCrystalRedView6Door = null;
					gameManagerObj.goCrystalYellowView6Door = null;
				}
				
			}else {
				AudioMng.instance.playSE("asDoorLockSE");
			}
		//開き戸アニメーションが可能であり、且つ武器を持っていない場合は
		//開き戸アニメーション可能フラグをTrueにする
		//尚、武器を持ってた場合は普通にクリックしたときの処理
		}else if(gameManagerObj.bItem7ChoiceFlg == true && bEntranceOpenOKFlg == false) {
			bMoveOKFlg = false;
         
			gameManagerObj.bItem7ChoiceFlg = false;
			if(gameManagerObj.goItemChoiceBg) {
				gameManagerObj.goItemChoiceBg.SetActive(false);
			}

			// The coroutine runs on the manager by name; the 3 s wait gives it time before the
			// crystal's icon and zoom object are destroyed.
			gameManagerObj.StartCoroutine("useCrystal",new Vector3(0,0,0));
			yield return new WaitForSeconds (3F);
			Destroy(gameManagerObj.item7IconObj);
			gameManagerObj.item7IconObj = null;
			Destroy(gameManagerObj.goZmItem7);
			gameManagerObj.goZmItem7 = null;
			Resources.UnloadUnusedAssets();

			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/bg6DoorBack");
			goBg6DoorBack = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
			gameManagerObj.ajustInstantiateObj(goBg6DoorBack,gameManagerObj.goPanelView1,new Vector3(0,0,0));
    	    yield return new WaitForSeconds (1F);
			Destroy(gameManagerObj.goZmParticle);
			gameManagerObj.goZmParticle = null;

			AudioMng.instance.playSE("asGoGoGoSE");
            iTween.ShakePosition (gameManagerObj.goBg,iTween.Hash("x",0.02F,"time",5.5F));
			yield return new WaitForSeconds (1F);
			iTween.MoveTo (gameManagerObj.goDoorView6,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",1F));	
			iTween.MoveTo (gameManagerObj.goSnowCrystal,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",1F));	
			iTween.MoveTo (gameManagerObj.goCrystalBlackView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",1F));	
			iTween.MoveTo (gameManagerObj.goCrystalBlueView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",1F));	
			iTween.MoveTo (gameManagerObj.goCrystalGreenView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",1F));	
			iTween.MoveTo (gameManagerObj.goCrystalOrangeView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",1F));	
			iTween.MoveTo (gameManagerObj.goCrystalPinkView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",1F));	
			iTween.MoveTo (gameManagerObj.goCrystalPurpleView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",1F));	
			iTween.MoveTo (gameManagerObj.goCrystalRedView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",1F));	
			iTween.MoveTo (gameManagerObj.goCrystalYellowView6Door,iTween.Hash("y", 780,"time",2.0f,"isLocal", true,"easeType","linear","delay",1F));	


			yield return new WaitForSeconds(2.5F);
			Destroy(gameManagerObj.goSnowCrystal);
			Destroy(gameManagerObj.goCrystalBlackView6Door);
			Destroy(gameManagerObj.goCrystalBlueView6Door);
			Destroy(gameManagerObj.goCrystalGreenView6Door);
			Destroy(gameManagerObj.goCrystalOrangeView6Door);
			Destroy(gameManagerObj.goCrystalPinkView6Door);
			Destroy(gameManagerObj.goCrystalPurpleView6Door);
			Destroy(gameManagerObj.goCrystalRedView6Door);
			Destroy(gameManagerObj.goCrystalYellowView6Door);
			gameManagerObj.goSnowCrystal = null;
			gameManagerObj.goCrystalBlackView6Door = null;
			gameManagerObj.goCrystalBlueView6Door = null;
			gameManagerObj.goCrystalGreenView6Door = null;
			gameManagerObj.goCrystalOrangeView6Door = null;
			gameManagerObj.goCrystalPinkView6Door = null;
			gameManagerObj.goCrystalPurpleView6Door = null;
			gameManagerObj.goCrystalRedView6Door = null;
			gameManagerObj.goCrystalYellowView6Door = null;

			yield return new WaitForSeconds(1.75F);
			Destroy(gameManagerObj.goSnowCrystal);
			gameManagerObj.goSnowCrystal = null;

			gameManagerObj.GCtalkingframemanager.StartTalking(9);
            // Disables the background collider, taking it from goBg, before Kai's room opens.
            gameManagerObj.bcBg = (BoxCollider)gameManagerObj.goBg.GetComponent("BoxCollider");
            gameManagerObj.bcBg.enabled = false;						
			// From here zoomStartClick is blocked while SetGetTalkFlg is set, and
			// view6OpenDoorClick is allowed.
			bKaiRoomFlg = true;

			bEnterOkFlg = true;
		}else {
			// Without the crystal selected and before the countdown, the manager handles the
			// click.
			gameManagerObj.baseView6DoorClick();
		}
		// Reached by every case, so bZoomFlg is released after the animation in either one.
		gameManagerObj.bZoomFlg = false;
    }

    //-------------------------------------
    //Stage10のView6の扉をクリックしたときの新しい部屋へ遷移
    private IEnumerator view6OpenDoorClick() {
		// Enters view 8 once bEnterOkFlg allows it; the flag is cleared first so repeated taps
		// during the 1.5 s fade are ignored.
		if(!bEnterOkFlg) {
            yield break;
        }
		gameManagerObj.bZoomFlg = true;
		bEnterOkFlg = false;

		if(!gameManagerObj.goWhite) {
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/White");
			gameManagerObj.goWhite = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
			gameManagerObj.ajustInstantiateObj(gameManagerObj.goWhite,gameManagerObj.goUIPanel,new Vector3(0,0,0));
		}

		TweenAlpha.Begin (gameManagerObj.goWhite,1, 1);
		AudioMng.instance.playSE("asShineSE");
		yield return new WaitForSeconds (1.5F);
		
       	Destroy(goBg6DoorBack);
        goBg6DoorBack = null;
		gameManagerObj.view6CommonObjDestroy();
        Resources.UnloadUnusedAssets();
		//背景変更


		gameManagerObj.uiaBgPrefab = gameManagerObj.uiaBgView8;
		// Switches the background to view 8's atlas and the header title to title 8.
		gameManagerObj.uiaBg.replacement = gameManagerObj.uiaBgPrefab;
		gameManagerObj.uisPlace.spriteName = "common_header_title8";
        // After the seventh view-6 tap, view 8 shows the queen and Nics and plays dialogue 35;
        // otherwise it shows Kai behind the block with Kai's BGM.
        if (bView8ReturnFlg == true) {
            TweenAlpha.Begin(gameManagerObj.goWhite, 1, 0F);
            gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View8/Queen");
            goQueenView8 = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
            gameManagerObj.ajustInstantiateObj(goQueenView8, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));

            gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View8/Nics");
            goNicsView8 = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
            gameManagerObj.ajustInstantiateObj(goNicsView8, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));
            StartCoroutine("talkReturnView8");
        } else {
            AudioMng.instance.playBGM("asKaiSE");
            TweenAlpha.Begin(gameManagerObj.goWhite, 1, 0F);

            gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View8/Block");
            goKaiBlock = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
            gameManagerObj.ajustInstantiateObj(goKaiBlock, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));

            gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View8/Kai");
            goKai = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
            gameManagerObj.ajustInstantiateObj(goKai, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));

            // Kai's room can be entered again, so the gate is reopened; the queen branch leaves it
            // closed.
            bEnterOkFlg = true;
        }
		// Waits for the 1-second fade-out before the white overlay is destroyed.
		yield return new WaitForSeconds (1.5F);
		Destroy(gameManagerObj.goWhite);
		gameManagerObj.goWhite = null;
		gameManagerObj.bZoomFlg = false;
    }


    //-------------------------------------
    //♚から抜け出した後の処理
    public IEnumerator talkReturnView8() {
        // Started by name from view6OpenDoorClick; the 0.7 s wait lets the white fade begin before
        // dialogue 35.
        yield return new WaitForSeconds(0.7f);
        gameManagerObj.GCtalkingframemanager.StartTalking(35);
    }

    //-------------------------------------
    //女優
    public void nicsClick() {

		// The first click makes the base hole and each later click adds the next layer. With
		// iHoleStep at 4, one click loads HoleOnZmNics5, adds _5, and may create the gallery card;
		// from step 6 on the prefab is loaded but no case places it.
		if(!goHoleView8) {

            AudioMng.instance.playSE("asSnowSE");

			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View8/HoleOnZmNics");
			goHoleView8 = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
			gameManagerObj.ajustInstantiateObj(goHoleView8,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
			
		}else {
			iHoleStep++;

            AudioMng.instance.playSE("asSnowSE");

			// The prefab path is built from the raised step, e.g. step 2 loads "HoleOnZmNics2".
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View8/HoleOnZmNics" + iHoleStep.ToString());	
			switch (iHoleStep) {
				case 1:
					goHoleView8_1 = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);	
					gameManagerObj.ajustInstantiateObj(goHoleView8_1,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
					break;

				case 2:
					goHoleView8_2 = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);	
					gameManagerObj.ajustInstantiateObj(goHoleView8_2,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
					break;

				case 3:
					goHoleView8_3 = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);	
					gameManagerObj.ajustInstantiateObj(goHoleView8_3,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
					break;

				case 4:
					goHoleView8_4 = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);	
					gameManagerObj.ajustInstantiateObj(goHoleView8_4,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
					break;

				case 5:
					goHoleView8_5 = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);	
					gameManagerObj.ajustInstantiateObj(goHoleView8_5,gameManagerObj.goPanelZoom,new Vector3(0,0,0));

					//ギャラリー作成
					if(PlayerPrefs.GetInt("iGalleryNo10") != 1) {
						// The card is created only while the PlayerPrefs key "iGalleryNo10" is not
						// 1; GetInt returns 0 for a missing key.
						gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/GalleryCard");
						gameManagerObj.goGalleryItem = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
						gameManagerObj.ajustInstantiateObj(gameManagerObj.goGalleryItem,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
					}
					break;

			}
		}

		//薔薇を再現
		if(gameManagerObj.item8GetFlg == false && !goRose) {
			// After any click the rose is restored if item 8 is not owned and none is shown.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View8/Rose");
			goRose = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
			gameManagerObj.ajustInstantiateObj(goRose,gameManagerObj.goPanelZoom,new Vector3(0,0,0));
		}
    }

	//-------------------------------------
    //♚
	private IEnumerator queenClick() {
        // Runs only with item 8 selected: stops BGM, countdown and red flash, fades white in and
        // out over 0.75 s each, then starts recollection dialogue 37.
        if (gameManagerObj.bItem8ChoiceFlg == true) {
            gameManagerObj.bZoomFlg = true;
            gameManagerObj.GCtalkingframemanager.SetGetTalkFlg = true;

            //現在のズームを終了
            Destroy(gameManagerObj.goWhite);
            // The existing white overlay is destroyed and a new one is made below, at depth 7000.
            gameManagerObj.goWhite = null;

            //巻戻し

            AudioMng.instance.BGMsource.Stop();

            bCountDownStartFlg = false;
            Destroy(goCountDown);
            goCountDown = null;

            Destroy(goBackRed);
            goBackRed = null;

            // 0.75 s fade in plus 0.75 s fade out, so dialogue 37 starts 1.5 s after the click.
            float fWhiteTime = 0.75F;

            //ホワイトフェードイン処理
            if (!gameManagerObj.goWhite) {
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/White");
                gameManagerObj.goWhite = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(gameManagerObj.goWhite, gameManagerObj.goUIPanel, new Vector3(0, 0, 0));
                UISprite uisWhite = (UISprite)gameManagerObj.goWhite.GetComponent("UISprite");
                // Depth 7000 puts this overlay above UI drawn at lower depths, such as the 6000
                // used in kaiTap.
                uisWhite.depth = 7000;
            }

            TweenAlpha.Begin(gameManagerObj.goWhite, fWhiteTime, 1F);
            yield return new WaitForSeconds(fWhiteTime);
            TweenAlpha.Begin(gameManagerObj.goWhite, fWhiteTime, 0F);

            yield return new WaitForSeconds(fWhiteTime);

            AudioMng.instance.playBGM("asQueen2SE");
            // Public flag for other scripts; callQueenRecollection clears it.
            bQueenRecollectionFlg = true;
            gameManagerObj.GCtalkingframemanager.StartTalking(37);

            Destroy(gameManagerObj.goWhite);
            gameManagerObj.goWhite = null;
            gameManagerObj.bZoomFlg = false;
            gameManagerObj.GCtalkingframemanager.SetGetTalkFlg = false;
        }
    }
    
	//-------------------------------------
    //回想開始
	public IEnumerator callQueenRecollection() {

        // Open Item8 and Item1 zooms are closed through zoomEndClick first, so their cleanup and
        // BGM restore run before the story appears.
        if (gameManagerObj.goZmItem8) {
            zoomArr = new string[] { "1", "Item8" };
            zoomEndClick(zoomArr);
        }
        if (gameManagerObj.goZmItem1) {
            zoomArr = new string[] { "1", "Item1" };
            zoomEndClick(zoomArr);
        }

        // bZoomFlg and SetGetTalkFlg are held for the 2.1 s transition and released at the end.
        gameManagerObj.bZoomFlg = true;
        gameManagerObj.GCtalkingframemanager.SetGetTalkFlg = true;

        if (!gameManagerObj.goWhite) {
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/White");
            gameManagerObj.goWhite = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
            gameManagerObj.ajustInstantiateObj(gameManagerObj.goWhite, gameManagerObj.goUIPanel, new Vector3(0, 0, 0));
		}

        AudioMng.instance.playSE("asShineSE");
        TweenAlpha.Begin(gameManagerObj.goWhite,1F, 1F);
		yield return new WaitForSeconds (1.0F);
	    TweenAlpha.Begin(gameManagerObj.goWhite,1.1F, 0F);

        AudioMng.instance.playBGM("asQueenSE");
        gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/Story");
		goStory = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
		gameManagerObj.ajustInstantiateObj(goStory,gameManagerObj.goPanelZoom,new Vector3(0,0,0));

		// Cleared while the story object stays on the zoom panel; nothing in this class destroys
		// goStory.
		bQueenRecollectionFlg = false;

		yield return new WaitForSeconds (1.1F);
		Destroy(gameManagerObj.goWhite);
		gameManagerObj.goWhite = null;
		gameManagerObj.bZoomFlg = false;
		gameManagerObj.GCtalkingframemanager.SetGetTalkFlg = false;
	}

	//-------------------------------------
    //雪女イラスト開始
	public IEnumerator callIllustCreateSnowMan() {

		// Closes any open Item8 or Item1 zoom before the illustration, as callQueenRecollection
		// does.
		if (gameManagerObj.goZmItem8) {
            zoomArr = new string[] { "1", "Item8" };
            zoomEndClick(zoomArr);
        }
        if (gameManagerObj.goZmItem1) {
            zoomArr = new string[] { "1", "Item1" };
            zoomEndClick(zoomArr);
        }

        gameManagerObj.bZoomFlg = true;
        gameManagerObj.GCtalkingframemanager.SetGetTalkFlg = true;
        
		float fWhiteTime = 0.7F;

        if (!gameManagerObj.goWhite) {
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/White");
            gameManagerObj.goWhite = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
            gameManagerObj.ajustInstantiateObj(gameManagerObj.goWhite, gameManagerObj.goUIPanel, new Vector3(0, 0, 0));
		}

		TweenAlpha.Begin(gameManagerObj.goWhite,fWhiteTime, 1F);
		yield return new WaitForSeconds (fWhiteTime);

		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/IllustCreateSnowMan");
		goIllustCreateSnowMan = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
		gameManagerObj.ajustInstantiateObj(goIllustCreateSnowMan,gameManagerObj.goPanelZoom,new Vector3(0,0,0));

		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/FooterSerif");
		// Builds its own dialogue footer whose button calls destroyIllust, in place of the
		// manager's footer.
		gameManagerObj.goSerifFotter = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
		gameManagerObj.ajustInstantiateObj(gameManagerObj.goSerifFotter,gameManagerObj.goUIPanel,new Vector3(0,0,0));
		gameManagerObj.goSerifFotterBtn = gameManagerObj.goSerifFotter.transform.FindChild("FooterBtn").gameObject;
        gameManagerObj.gbmSerifFotter = (GameButtonManager)gameManagerObj.goSerifFotterBtn.GetComponent("GameButtonManager");
		gameManagerObj.gbmSerifFotter.functionName="destroyIllust";
		gameManagerObj.gbmSerifFotter.intArgument = 0;
		gameManagerObj.goDummyCollider = gameManagerObj.goSerifFotter.transform.FindChild("dummyCollider").gameObject;

		gameManagerObj.callZmBg();
		// Zoom background at depth 4000 and footer button at 4001, so the button is drawn above
		// the background.
		gameManagerObj.uisZoomBg.depth = 4000;
		gameManagerObj.uisSerifFotterBtn = (UISprite)gameManagerObj.goSerifFotterBtn.GetComponent("UISprite");
		gameManagerObj.uisSerifFotterBtn.depth = 4001;
		TweenAlpha.Begin(gameManagerObj.goWhite,fWhiteTime,0F);
		yield return new WaitForSeconds (fWhiteTime);

		Destroy(gameManagerObj.goWhite);
		gameManagerObj.goWhite = null;
		gameManagerObj.bZoomFlg = false;
		gameManagerObj.GCtalkingframemanager.SetGetTalkFlg = false;
	}

	//-------------------------------------
    //雪女イラスト終了
	public void destroyIllust() {
		// Closing the illustration removes it and the zoom background, then starts dialogue 46.
		Destroy(goIllustCreateSnowMan);
		goIllustCreateSnowMan = null;
		gameManagerObj.destroyZmBg();
		gameManagerObj.GCtalkingframemanager.StartTalking(46);
	}

	//-------------------------------------
    //雪男復活
	public IEnumerator revivalNics() {
		// Replaces the view-8 Nics with a rebuilt snow figure: sparkles, light and a hand appear
		// first, then the figure is swapped for separate left and right hands under a 1-second
		// white flash, and dialogue 47 follows.
		gameManagerObj.bZoomFlg = true;

        gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/Prticle_kirara");
        goKiraKira = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
        gameManagerObj.ajustInstantiateObj(goKiraKira, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));

		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowMassLight");
		goSnowMassLight = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
		gameManagerObj.ajustInstantiateObj(goSnowMassLight,gameManagerObj.goPanelView1,new Vector3(0,0,0));

		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManHand");
		// Kept only in a local variable, since it is destroyed later in this coroutine, 0.7 + 0.7
		// + 1.5 = 2.9 s after it appears.
		GameObject goSnowManHand = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
		gameManagerObj.ajustInstantiateObj(goSnowManHand,gameManagerObj.goPanelView1,new Vector3(0,0,0));

		Destroy(goNicsView8);
		goNicsView8 = null;

		AudioMng.instance.playSE("asShineSE");
		TweenAlpha.Begin (goSnowMassLight,0.7f,1f);

		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowMass");
		goSnowMass = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
		gameManagerObj.ajustInstantiateObj(goSnowMass,gameManagerObj.goPanelView1,new Vector3(0,0,0));
		uisSnowMass = (UISprite)goSnowMass.GetComponent("UISprite");
		uisSnowMass.spriteName = "stg1_bg5_SnowMan";

		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManFace");
		goSnowManFace = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
		gameManagerObj.ajustInstantiateObj(goSnowManFace,gameManagerObj.goPanelView1,new Vector3(0,0,0));
		uisSnowManFace = (UISprite)goSnowManFace.GetComponent("UISprite");
		uisaSnowManFace = (UISpriteAnimation)goSnowManFace.GetComponent("UISpriteAnimation");
		uisSnowManFace.spriteName="stg1_bg5_SnowEye1";
		uisaSnowManFace.enabled = true;

		yield return new WaitForSeconds (0.7f);

		TweenAlpha.Begin (goSnowMassLight,0.7f,0f);
		
		yield return new WaitForSeconds (0.7f);

		if(!gameManagerObj.goWhite) {
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/White");
			gameManagerObj.goWhite = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
			gameManagerObj.ajustInstantiateObj(gameManagerObj.goWhite,gameManagerObj.goPanelView1,new Vector3(0,0,0));
        }
	    TweenAlpha.Begin(gameManagerObj.goWhite,1f, 1f);

		yield return new WaitForSeconds(1.5F);

		Destroy(goSnowManHand);
		goSnowManHand = null;
		Destroy(goSnowMassLight);
		goSnowMassLight = null;
        Destroy(goKiraKira);
        goKiraKira = null;

		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManHandRight");
		goSnowManHandRight = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
		// The two hands are placed at fixed local offsets on View1.
		gameManagerObj.ajustInstantiateObj(goSnowManHandRight,gameManagerObj.goPanelView1,new Vector3(-307f,-267f,0));
		uisSnowManHandRight = (UISprite)goSnowManHandRight.GetComponent("UISprite");
		trSnowManHandRight = (TweenRotation)goSnowManHandRight.GetComponent("TweenRotation");

		gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage1/SnowManHandLeft");
		goSnowManHandLeft = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
		gameManagerObj.ajustInstantiateObj(goSnowManHandLeft,gameManagerObj.goPanelView1,new Vector3(-106f,-260f,0));
		uisSnowManHandLeft = (UISprite)goSnowManHandLeft.GetComponent("UISprite");
		trSnowManHandLeft = (TweenRotation)goSnowManHandLeft.GetComponent("TweenRotation");
	
	    TweenAlpha.Begin(gameManagerObj.goWhite,1f, 0F);

		yield return new WaitForSeconds (1.5F);
		gameManagerObj.bZoomFlg = false;
		// bZoomFlg is released 1.5 s after the white fade-out starts, just before the dialogue.
		gameManagerObj.GCtalkingframemanager.StartTalking(47);
	}

    //-------------------------------------
    //カイ呼びかけ
    public IEnumerator kaiTap() {

        // The branches are tested in order. The first tap plays dialogue 12; once the tear is
        // held, a tap plays the illustration; before that, tapping with the finished box selected
        // gives the tear.
        if (bKaiTalkFlg == false) {
            AudioMng.instance.playSE("asZoomSE");
            gameManagerObj.GCtalkingframemanager.StartTalking(12);
            bKaiTalkFlg = true;



            //涙を所有している際に会話を続けると開くイラスト
        }else if(bTearFlg == true) {
            // Runs only once: bIllustFlg stays true and the three illustration fields must be
            // empty. The sequence waits 13.5 s in all (1 + 2 + 1.5 + 1 + 1 + 1 + 3 + 1 + 2).
            if (!goIllustBase && !goIllustKai && !goIllustTear && bIllustFlg == false) {
                gameManagerObj.bZoomFlg = true;
                bIllustFlg = true;

                if (!gameManagerObj.goWhite) {
                    gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/White");
                    gameManagerObj.goWhite = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                    gameManagerObj.ajustInstantiateObj(gameManagerObj.goWhite, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));
                    UISprite uisWhite = (UISprite)gameManagerObj.goWhite.GetComponent("UISprite");
                    uisWhite.depth = 6000;
                }

                // The white overlay, at depth 6000 when created here, covers each change of
                // illustration.
                TweenAlpha.Begin(gameManagerObj.goWhite, 1, 1);

                yield return new WaitForSeconds(1F);

                TweenAlpha.Begin(gameManagerObj.goWhite, 1, 0);

                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/Illust/IllustBase");
                goIllustBase = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(goIllustBase, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));


                gameManagerObj.callZmBg();
                gameManagerObj.uisZoomBg.depth = 4000;
                gameManagerObj.goPanelZoom.SetActive(true);

                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/Illust/IllustKai");
                goIllustKai = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(goIllustKai, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));
                uisIllustKai = (UISprite)goIllustKai.GetComponent("UISprite");

                yield return new WaitForSeconds(2F);

                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/Illust/IllustTear");
                goIllustTear = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(goIllustTear, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));
                iTween.MoveTo(goIllustTear, iTween.Hash("y", -140, "time", 1.5f, "isLocal", true, "easeType", "linear"));

                yield return new WaitForSeconds(1.5F);
                AudioMng.instance.playSE("asPotyanSE");

                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/TearsShine");
                GameObject goTearsShine = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                // Parented by hand with a fixed local position and depth 6000, not placed with
                // ajustInstantiateObj.
                goTearsShine.transform.parent = gameManagerObj.goPanelView1.transform;
                goTearsShine.transform.localPosition = new Vector3(10, -80, 0);
                UISprite uisTearsShine = (UISprite)goTearsShine.GetComponent("UISprite");
                uisTearsShine.depth = 6000;

                yield return new WaitForSeconds(1F);

                TweenAlpha.Begin(gameManagerObj.goWhite, 1, 1F);
                yield return new WaitForSeconds(1F);
                TweenAlpha.Begin(gameManagerObj.goWhite, 1, 0F);

                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Prticle_kirara");
                gameManagerObj.goZmParticle = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(gameManagerObj.goZmParticle, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));
                // Changes Kai's illustration sprite after the second white flash.
                uisIllustKai.spriteName = "stg10_Illust1Base2";

                yield return new WaitForSeconds(1F);
                gameManagerObj.ajustInstantiateObj(gameManagerObj.goZmParticle, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));

                yield return new WaitForSeconds(3F);
                AudioMng.instance.playBGM("asKai2SE");
                TweenAlpha.Begin(gameManagerObj.goWhite, 1, 1F);
                yield return new WaitForSeconds(1F);

                Destroy(goIllustBase);
                goIllustBase = null;
                Destroy(goIllustKai);
                goIllustKai = null;
                Destroy(goIllustTear);
                goIllustTear = null;
                gameManagerObj.destroyZmBg();
                Destroy(gameManagerObj.goZmParticle);
                gameManagerObj.goZmParticle = null;
                Destroy(goKai);
                goKai = null;

                TweenAlpha.Begin(gameManagerObj.goWhite, 1, 0F);
                yield return new WaitForSeconds(2F);
                gameManagerObj.GCtalkingframemanager.StartTalking(23);
                // Kai is marked alive and the tear is used up, so later taps go to the last branch
                // again.
                bKaiLiveFlg = true;
                bTearFlg = false;

                Destroy(goTearsShine);
                goTearsShine = null;

                Destroy(goKaiBlock);
                goKaiBlock = null;

                Destroy(gameManagerObj.goWhite);
                gameManagerObj.goWhite = null;

                Resources.UnloadUnusedAssets();
                gameManagerObj.bZoomFlg = false;
            }

            //オルゴールを聞かせて涙を得る
        }else if(bKaiTalkFlg == true && gameManagerObj.bItem1ChoiceFlg == true && bMusicBoxCompFlg == true) {
            // Needs the first talk done, the box selected and the box complete; the tune plays and
            // bTearFlg opens the illustration branch.
            AudioMng.instance.playSE("asZoomSE");
            bTearFlg = true;
            gameManagerObj.GCtalkingframemanager.StartTalking(21);
            AudioMng.instance.playBGM("asMusicSE");
        }
    }

    //-------------------------------------
    //カイから逃げる
    public IEnumerator escapeFromQueen() {
        // One-second white flash, then dialogue 31; bExitFlg stays true until exitFromView8 runs.
        gameManagerObj.bZoomFlg = true;

        if(!gameManagerObj.goWhite) {
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/White");
			gameManagerObj.goWhite = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
			gameManagerObj.ajustInstantiateObj(gameManagerObj.goWhite,gameManagerObj.goPanelView1,new Vector3(0,0,0));
		}

        TweenAlpha.Begin (gameManagerObj.goWhite,0.5F, 1F);
        yield return new WaitForSeconds (0.5F);
        TweenAlpha.Begin (gameManagerObj.goWhite,0.5F, 0F);
        yield return new WaitForSeconds (0.5F);

        gameManagerObj.GCtalkingframemanager.StartTalking(31);

        // Kai is no longer marked alive, and the exit flag is set.
        bKaiLiveFlg = false;
        bExitFlg = true;
							   
		Destroy(gameManagerObj.goWhite);
		gameManagerObj.goWhite = null;
		gameManagerObj.bZoomFlg = false;
    }

    //-------------------------------------
    //view8から退場
    public IEnumerator exitFromView8() {
        // Leaves view 8 for view 6 behind a black fade with a shake, then turns on the post-exit
        // state and starts the countdown.
        gameManagerObj.bZoomFlg = true;

        gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/Black");
        goBlack = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
        gameManagerObj.ajustInstantiateObj(goBlack, gameManagerObj.goPanelView1, new Vector3(0, 0, 0));
        iTween.ShakePosition(gameManagerObj.goBg, iTween.Hash("x", 0.02F, "time", 1F));

        TweenAlpha.Begin(goBlack, 0.5F, 1F);
        yield return new WaitForSeconds (0.5F);

        // bMoveOKFlg has to be true before footerViewChangeClick, since that method returns at
        // once while it is false.
        bMoveOKFlg = true;


        footerViewChangeClick(6);

		//新規作成
		if(!gameManagerObj.goSnowCrystal) {
			// The view change ran while bEntranceOpenOKFlg was still false, so it did not build
			// the crystal; it is built here.
			gameManagerObj.goSnowCrystal = (GameObject)Instantiate(gameManagerObj.goSnowCrystalPrefab,transform.position,transform.rotation);
			gameManagerObj.ajustInstantiateObj(gameManagerObj.goSnowCrystal,gameManagerObj.goPanelView1,new Vector3(0,0,0));
		}
        AudioMng.instance.playSE("asHitSE");

        TweenAlpha.Begin(goBlack, 0.5F, 0F);
        yield return new WaitForSeconds (0.5F);

        bExitFlg = false;
        // Set after the view change, so the countdown-dependent view-6 and view-1 behaviour
        // applies from the next view change or door click.
        bEntranceOpenOKFlg = true;
        startCountDown();
        Destroy(goBlack);
        goBlack = null;
        gameManagerObj.bZoomFlg = false;
    }

    //-------------------------------------
    //カウントダウン作成
    private void startCountDown() {
        // Adds the countdown object to goUIPanel and sets the flag Update polls to start the red
        // flash cycles.
        gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/CountDown");
        goCountDown = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
        gameManagerObj.ajustInstantiateObj(goCountDown,gameManagerObj.goUIPanel,new Vector3(0,0,0));
		// Setting this starts the first flash cycle on the next Update; doorClick and queenClick
		// clear it.
		bCountDownStartFlg = true;
        AudioMng.instance.playBGM("asCountDownSE");
    }

    //-------------------------------------
    //カーテン巻取
    private void curtainClick() {
        // Toggles the curtain between "Open" and "Close", playing a sound in both cases.
        AudioMng.instance.playSE("asBagSE");
        // Rolling the curtain swaps in the separate curtain atlas and shows the gear if item 4 is
        // not owned.
        if (curtainMekuri == "Open") {
            curtainMekuri = "Close";
            newCurtainAtlas = (UIAtlas)goCurtainNewAtlasPrefab.GetComponent("UIAtlas");
            gameManagerObj.uisCurtain.atlas = newCurtainAtlas;
            gameManagerObj.uisCurtain.spriteName = "stg10_bg6_CurtainMekuri";

            if (gameManagerObj.item4GetFlg == false && !goGear) {
			    gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/Gear");
			    goGear = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
			    gameManagerObj.ajustInstantiateObj(goGear,gameManagerObj.goPanelView1,new Vector3(0,0,0));
            }
        }else if(curtainMekuri == "Close") {
            // Unrolling removes the gear and replaces the curtain with a new prefab instead of
            // restoring the old sprite.
            curtainMekuri = "Open";

			if(goGear) {
				Destroy(goGear);
				goGear = null;
			}
			if(gameManagerObj.goCurtain) {
				Destroy (gameManagerObj.goCurtain);
			}

			// The new curtain's animation and sprite components are stored again in the manager,
			// since the old ones were destroyed with the old curtain.
			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View6/Curtain");
			gameManagerObj.goCurtain = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
			gameManagerObj.ajustInstantiateObj(gameManagerObj.goCurtain,gameManagerObj.goPanelView1,new Vector3(0,0,0));
			gameManagerObj.uisaCurtain = (UISpriteAnimation)gameManagerObj.goCurtain.GetComponent("UISpriteAnimation");
			gameManagerObj.uisCurtain = (UISprite)gameManagerObj.goCurtain.GetComponent("UISprite");
		}
    }

	//-------------------------------------
    //Stage10の7番目の扉をクリックしたときの処理
    private void view7Click() {
        // The manager handles the view-7 click.
        gameManagerObj.baseView7Click();
    }
    
    //-------------------------------------
    //カナヅチ生成
    private void createHummer() {
    }

    //-------------------------------------
    //湖をクリックしたときの処理
    private void lakeClick() {
		// The manager handles the lake click.
		gameManagerObj.baseLakeClick();
    }

    //-------------------------------------
    //湖渡れる判定
    private void lakePassClick() {
		// Plays dialogue 0 from the "Stg10" set.
		gameManagerObj.GCtalkingframemanager.StartTalkingSolo (0,"Stg10");
    }

	//-------------------------------------
    //スノークリスタルをクリックしたときの処理
    private void crystalClick() {
        // The manager handles the snow crystal click.
        gameManagerObj.baseCrystalClick();
    }

    //-------------------------------------
    //鍵操作
    private void inputLockLeftPanel(string[] argumentArr) {
        // Once unlocked, a digit tap opens the angel shelf. Otherwise the digit goes to the
        // manager's right-lock input with strLockWordRight, and the four digits are checked after
        // each tap.
        if (!gameManagerObj.bLockOnAngelLockFlg) {   //鍵状態
            angelShelfClick("Open");
            return;
		}

		gameManagerObj.baseInputLockRightPanel (argumentArr, strLockWordRight);
		// Joins the four digits into a string, e.g. 1, 2, 3, 4 gives "1234", so the check is an
		// exact string match.
		gameManagerObj.strLockTextRight=gameManagerObj.iLockNumberRight1.ToString() + gameManagerObj.iLockNumberRight2.ToString()+gameManagerObj.iLockNumberRight3.ToString()+gameManagerObj.iLockNumberRight4.ToString();
		// On a match the angel lock is cleared, the overlay removed, the shelf shown open with its
		// button set to close, and the comb placed on View1.
		if(strLockWordRight == gameManagerObj.strLockTextRight) {
            AudioMng.instance.playSE("asDoorKeyOpentSE");

			gameManagerObj.bLockOnAngelLockFlg = false;
            AudioMng.instance.playSE("asDoorKeyOpentSE");
			Destroy(goZmLockOnAngel);
			goZmLockOnAngel = null;

			gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen";
			gameManagerObj.gbmZmAngelUnder.strArgument = "Close";

			gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage10/Kushi");
			goKushi = (GameObject)Instantiate(gameManagerObj.goLoadPrefab,transform.position,transform.rotation);
			gameManagerObj.ajustInstantiateObj(goKushi,gameManagerObj.goPanelView1,new Vector3(0,0,0));
		}
    }

    //-------------------------------------
    //♚の左のヒントクリックしたときに行われる関数
    private void poleLeftHintClick() {
         // Plays dialogue 2 from the "Stg10" set.
         gameManagerObj.GCtalkingframemanager.StartTalkingSolo (2,"Stg10");
    }

    //-------------------------------------
    //♚のテキストをクリックしたときに行われる関数
    private void queenTextClick() {
         // Plays dialogue 1 from the "Stg10" set.
         gameManagerObj.GCtalkingframemanager.StartTalkingSolo (1,"Stg10");
    }
    
    //-------------------------------------
    //女優会話用
    private void talkNics(){
        // Plays the zoom sound and starts dialogue 3.
        AudioMng.instance.playSE("asZoomSE");
        gameManagerObj.GCtalkingframemanager.StartTalking(3);
    }

    //-------------------------------------
    //ヘルメット生成
	private void createSnowMan() {
    }
    
    //-------------------------------------
    //右カーテンをクリックしたときの処理
    private void rightCurtainClick() {
		// The manager handles the right curtain; footerViewChangeClick points the collider here on
		// each entry to view 6.
		gameManagerObj.baseCurtainClick();
    }
}
