/*
 * Runs the stage-8 scene on top of a GameManager that sits on the same GameObject. It covers view
 * switching, item pickups, zoom close-ups, a four-digit pole lock, a four-letter lock, an
 * ice-cracking sequence, combining two items into a hammer, and the final door. UI buttons carry a
 * method name plus string and int arguments, and these names match the private handlers here, so
 * handlers rewire buttons as the puzzle advances. Most handlers first call a GameManager base
 * method, then load stage prefabs from Resources and parent them with ajustInstantiateObj.
 * Progress lives in private flags here and in the manager's item, choice and lock flags. The
 * hammer needs the ice pick changed first, and cracking the ice needs the hammer.
 */
using UnityEngine;
using System.Collections;

public class Stage8 : MonoBehaviour
{

    /// <summary>
    /// Ice pick shown inside the bag zoom; bagClick hides it on Close instead of destroying it, so
    /// a later Open or zoomEndClick reactivates this same instance rather than loading another.
    /// </summary>
    private GameObject goIcePick;
    /// <summary>
    /// Lock overlay placed on view 2; it is destroyed when moving to view 1 or view 3, so leaving
    /// view 2 in either direction removes it.
    /// </summary>
    private GameObject goView2Lock;
    /// <summary>
    /// Pole combination panel in the zoom layer, built by callLockPanel; once the pole is open,
    /// several paths destroy it right after reopening the pole zoom.
    /// </summary>
    private GameObject goZmView2Lock;
    private GameObject goHummerHead;
    /// <summary>
    /// Alphabet lock panel in the zoom layer, built by callLockPanelAlphabet and hidden or
    /// destroyed once the angel shelf opens.
    /// </summary>
    private GameObject goZmLockOnAngel;
    private GameObject goIceRed;
    private GameObject goIceBlue;
    /// <summary>
    /// Crack overlay for view 6; it is rebuilt on each entry to view 6 and destroyed on views 5 and
    /// 7.
    /// </summary>
    private GameObject goCrack;
    /// <summary>
    /// Sprite of the crack overlay; crackClick writes its sprite name, so it is only set once view
    /// 6 has been entered at least once.
    /// </summary>
    private UISprite uisCrack;
    private GameObject goZmLakePass;
    private GameObject goZmLakePassRed;
    private GameObject goZmLakePassBlue;
    protected GameObject masterObj;
    protected GameManager gameManagerObj; 
    /// <summary>
    /// Gate for footerViewChangeClick: while false, view changes are ignored before any base call
    /// runs.
    /// </summary>
    private bool bMoveOKFlg = true;
    /// <summary>
    /// Current crack stage, starting at 1 so view 6 first shows the first crack sprite; crackClick
    /// raises it, and stage 4 counts as broken through.
    /// </summary>
    private int iCrackClickCount = 1;
    /// <summary>
    /// Inspector-assigned prefab whose UIAtlas carries the assembled hammer art; item 3's zoom
    /// image switches to this atlas once the hammer exists.
    /// </summary>
    public GameObject goItem3NewAtlasPrefab;
    private UIAtlas newItem3Atlas;
    /// <summary>
    /// Inspector-assigned prefab whose UIAtlas carries the changed ice pick art; item 5's zoom
    /// image switches to it after icePickClick.
    /// </summary>
    public GameObject goItem5NewAtlasPrefab;
    private UIAtlas newItem5Atlas;
    /// <summary>
    /// Public, yet created and destroyed at runtime by the angel shelf, the alphabet lock and the
    /// zoom code; zmObjAllNoneActive destroys whatever it holds on the next zoom change.
    /// </summary>
    public GameObject goCrystal;
    /// <summary>
    /// Answer for the alphabet lock. It is compared with the four letter indices written as decimal
    /// text and joined, not with the letters themselves; see inputLockPanelAlphabet.
    /// </summary>
    private string strLockWordRight = "2141411";
    /// <summary>
    /// Answer for the pole lock, compared with the manager's four right-lock numbers joined as
    /// text.
    /// </summary>
    private string strLockWordPole  = "9459";
    /// <summary>
    /// Index-to-letter table for the alphabet lock sprites; valid indices run from 0 to 25.
    /// </summary>
    private string allAlphabet = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
    private bool bPoleCoverOpenFlg;
    private bool bShelfOpenFlg;
    /// <summary>
    /// Set once by icePickClick; from then on both item zoom buttons are routed to createHummer.
    /// </summary>
    private bool bIcePickChangeFlg;
    /// <summary>
    /// Set when the fourth crack stage is reached while the blue ice is still unowned; view 6 then
    /// respawns the blue ice and gallery card on each visit.
    /// </summary>
    private bool bClackCompFlg;
    /// <summary>
    /// True after createHummer combines the two items; crackClick needs it, and item 3's zoom shows
    /// the hammer art instead of the head.
    /// </summary>
    private bool bHummerHaveFlg;
    /// <summary>
    /// Marks item 3's zoom as open; set in zoomStartClick, cleared in zoomEndClick and
    /// createHummer, and read by createHummer.
    /// </summary>
    private bool bItem3ZoomFlg;
    /// <summary>
    /// Marks item 5's zoom as open, with the same lifetime as the item 3 flag.
    /// </summary>
    private bool bItem5ZoomFlg;
    /// <summary>
    /// True while a lake pass close-up is shown; lakeClick returns early then, and any zoom change
    /// resets it.
    /// </summary>
    private bool bLakePassShowFlg;
    protected float fBlinkTime;
    protected float fClearBlinkTime = 0.6f;
    /// <summary>
    /// Starts true and is cleared when the pole code is entered correctly, after which panel input
    /// just opens the pole.
    /// </summary>
    private bool bPolePanelLockFlg = true;
    /// <summary>
    /// Reused argument buffer in the {number, zoom type} form that zoomStartClick expects.
    /// </summary>
    private string[] zoomArr;
	#region <<<<<<<<<<<< 初期起動 >>>>>>>>>>>>
	// 初期起動処理
	void Awake () {
        // Root of the hierarchy this object belongs to.
        masterObj = gameObject.transform.root.gameObject;
        // The GameManager must be on this same GameObject; if GetComponent finds none, the next
        // line throws a NullReferenceException.
        gameManagerObj = gameObject.GetComponent<GameManager>();
        // Shared setup runs before the stage number is recorded, both in the static game info and
        // in the manager.
        gameManagerObj.baseAwake();
        GameinfoScript.challengeStageNum = 8;
        gameManagerObj.iChalengeStage = 8;
	}

	// Use this for initialization
	void Start () {
        // Shared start-up runs first; the assignments below then set the stage-specific values on
        // the manager.
        gameManagerObj.baseStart();
        // This stage's hints span 2 pages, beginning at hint index 20.
        gameManagerObj.iHintMaxPage = 2;
        gameManagerObj.iHintStartIndex = 20;
        gameManagerObj.keyFlg = true;
        // View1 has to be found before Bag and Door, which are searched under it;
        // Transform.FindChild returns null for a missing child, and reading .gameObject would then
        // throw.
        gameManagerObj.goPanelView1 = gameManagerObj.goUIPanel.transform.FindChild("View1").gameObject;
        gameManagerObj.gbmNics = (GameButtonManager)gameManagerObj.goNics.GetComponent("GameButtonManager");
        gameManagerObj.goBag = gameManagerObj.goPanelView1.transform.FindChild("Bag").gameObject;
        gameManagerObj.goDoor = gameManagerObj.goPanelView1.transform.FindChild("Door").gameObject;
        // Both locks used by this stage start closed; inputLockPolePanel and
        // inputLockPanelAlphabet are what clear them.
        gameManagerObj.bView2PoleLockFlg = true;
        gameManagerObj.bLockOnAngelLockFlg = true;
        // エンディングフラグの初期化
        GameinfoScript.bBadEndFlg = false;
        GameinfoScript.bNomalEnd1Flg = false;
        GameinfoScript.bNomalEnd2Flg = false;
        GameinfoScript.bTrueEndFlg = false;
	}
	
	// Update is called once per frame
	void Update () {
	
    }
	#endregion
	#region <<<<<<<<<<<< ボタン動作 >>>>>>>>>>>>
    // ビュー切り替え
    private void footerViewChangeClick(int paramViewNumber) {
        // Handles moves between views 1 to 7. Each branch removes the objects of its two
        // neighbours, with view 1 next to 2 and 7, so one step either way clears the previous
        // view. Any other number only gets the base call and the asset unload.
        if (!this.bMoveOKFlg){
            return;
        }
        // The base method switches the visible view before the stage objects below are added or
        // removed.
        gameManagerObj.baseFooterViewChangeClick(paramViewNumber);
        if (paramViewNumber == 1) { // ビュー1
            // On view 1 the Nics button is re-fetched and pointed at talkNics, and the background
            // button at zoomText; every other branch clears the background button's function name.
            gameManagerObj.gbmNics = (GameButtonManager)gameManagerObj.goNics.GetComponent("GameButtonManager");
            gameManagerObj.gbmNics.functionName = "talkNics";
            gameManagerObj.gbmNics.intArgument = 0;
            gameManagerObj.view2CommonObjDestroy();
            gameManagerObj.view7CommonObjDestroy();
            gameManagerObj.gbmBg.functionName = "zoomText"; // 金庫
            if(goView2Lock != null) {
                Destroy(goView2Lock);
                goView2Lock = null;
            }
        }else if (paramViewNumber == 2) { // ビュー2
            if (gameManagerObj.goRightLock != null) {
                Destroy(gameManagerObj.goRightLock);
                gameManagerObj.goRightLock = null;
            }
            // View 2 gets its lock overlay; the view-3 lock kept in the manager is removed first.
            gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View2/View2Lock", typeof(GameObject));
            // Instantiated at this object's transform, then reparented under View1 and offset by
            // ajustInstantiateObj.
            goView2Lock = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
            gameManagerObj.ajustInstantiateObj(goView2Lock,gameManagerObj.goPanelView1, new Vector3(0, 0f, 0f));
            gameManagerObj.view1CommonObjDestroy();
            gameManagerObj.view3CommonObjDestroy();
            gameManagerObj.gbmBg.functionName = string.Empty;
        } else if (paramViewNumber == 3) { // ビュー3
            if (goView2Lock != null) {
                Destroy(goView2Lock);
                goView2Lock = null;
            }
            // The view-3 lock is kept in the manager's goRightLock, so the view 2 and view 4
            // branches can destroy it.
            gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/View3/AngelLock", typeof(GameObject));
            gameManagerObj.goRightLock = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
            gameManagerObj.ajustInstantiateObj(gameManagerObj.goRightLock, gameManagerObj.goPanelView1, new Vector3(0, 0f, 0f));
            gameManagerObj.view2CommonObjDestroy();
            gameManagerObj.view4CommonObjDestroy();
            gameManagerObj.gbmBg.functionName = string.Empty;
        } else if (paramViewNumber == 4) { // ビュー4
            if (gameManagerObj.goRightLock != null) {
                Destroy(gameManagerObj.goRightLock);
                gameManagerObj.goRightLock = null;
            }
            gameManagerObj.view3CommonObjDestroy();
            gameManagerObj.view5CommonObjDestroy();
            gameManagerObj.gbmBg.functionName = string.Empty;
        } else if (paramViewNumber == 5) { // ビュー5
            // Crack, blue ice and gallery card belong to view 6; they are destroyed here on view 5
            // and again in the view 7 branch.
            if (goCrack != null) {
                Destroy(goCrack);
                goCrack = null;
            }
            if (goIceBlue != null) {
                Destroy(goIceBlue);
                goIceBlue = null;
            }
            if (gameManagerObj.goGalleryItem != null) {
                Destroy(gameManagerObj.goGalleryItem);
                gameManagerObj.goGalleryItem = null;
            }
            gameManagerObj.view4CommonObjDestroy();
            gameManagerObj.view6CommonObjDestroy();
            gameManagerObj.gbmBg.functionName = string.Empty;
        }else if (paramViewNumber == 6) { // ビュー6
            // The crack is rebuilt from iCrackClickCount, so progress survives leaving the view.
            // For example, after two counted hits the count is 3 and the sprite name is
            // stg8_bg1_Hibi3.
            gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/Crack", typeof(GameObject));
            goCrack = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
            gameManagerObj.ajustInstantiateObj(goCrack,gameManagerObj.goPanelView1, new Vector3(0, -65f, 0f));
			uisCrack = (UISprite)goCrack.GetComponent("UISprite");
            uisCrack.spriteName = "stg8_bg1_Hibi" + iCrackClickCount;
            // Once the ice is fully cracked, the blue ice comes back on each visit until item 2
            // has been picked up.
            if (bClackCompFlg && !gameManagerObj.item2GetFlg){
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/IceBlue", typeof(GameObject));
                goIceBlue = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(goIceBlue,gameManagerObj.goPanelView1, new Vector3(0, -65f, 0f));
            }
            // The card appears only while the saved iGalleryNo08 value is not 1 and no card object
            // exists; PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save shows it.
            if (bClackCompFlg && PlayerPrefs.GetInt("iGalleryNo08") != 1 && gameManagerObj.goGalleryItem == null) {
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/GalleryCard", typeof(GameObject));
                gameManagerObj.goGalleryItem = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(gameManagerObj.goGalleryItem, gameManagerObj.goPanelView1, new Vector3(0, -65f, 0f));
            }
            gameManagerObj.view5CommonObjDestroy();
            gameManagerObj.view7CommonObjDestroy();
            gameManagerObj.gbmBg.functionName = string.Empty;
        }else if (paramViewNumber == 7) { // ビュー7
            if (goCrack != null) {
                Destroy(goCrack);
                goCrack = null;
            }
            if (goIceBlue != null) {
                Destroy(goIceBlue);
                goIceBlue = null;
            }
            if (gameManagerObj.goGalleryItem != null) {
                Destroy(gameManagerObj.goGalleryItem);
                gameManagerObj.goGalleryItem = null;
            }
            gameManagerObj.view1CommonObjDestroy();
            gameManagerObj.view6CommonObjDestroy();
            gameManagerObj.gbmBg.functionName = string.Empty;
        }
        // Frees assets whose instances were destroyed above.
        Resources.UnloadUnusedAssets();
    }
    // ドアクリック
    private void doorClick() {
        gameManagerObj.baseDoorClick();
    }
    // アイテム取得
    private void itemGet(string itemType) {
        // An item that is already owned returns before any icon, zoom or sound change. Otherwise
        // the icon name is chosen, any scene copy is destroyed, and both go to baseItemGet.
        switch (itemType) {
        case "Item1":
            if (gameManagerObj.item1GetFlg)
                return;
            gameManagerObj.iconSpriteName = "Iconitem_stg8_IceRed";
            Destroy(goIceRed);
            goIceRed = null;
            break;
        case "Item2":
            if (gameManagerObj.item2GetFlg)
                return;
            gameManagerObj.iconSpriteName = "Iconitem_stg8_IceBlue";
            Destroy(goIceBlue);
            goIceBlue = null;
            break;
        case "Item3":
            if (gameManagerObj.item3GetFlg)
                return;
            gameManagerObj.iconSpriteName = "Iconitem_stg8_HummerHead"; // ハンマー頭 
            break;
        case "Item4":
            if (gameManagerObj.item4GetFlg)
                return;
            gameManagerObj.iconSpriteName = "Iconitem_stg8_SnowCrystalYellow"; // 雪の結晶
            if(goCrystal!=null){
                Destroy(goCrystal);
                goCrystal = null;
            }
            break;
        case "Item5":
            if (gameManagerObj.item5GetFlg)
                return;
            gameManagerObj.iconSpriteName = "Iconitem_IcePic"; 
            break;
        }
        // iconSpriteName is a manager field, so it must be set in the switch before this call; an
        // itemType outside Item1 to Item5 passes its previous value.
        gameManagerObj.baseItemGet(itemType, gameManagerObj.iconSpriteName);
        // [ja]ズーム変更処理
        // [en]Processing change zoom
        if (itemType == "Item1") {
            // After a pickup, the close-up of the container the item came from is reopened with
            // its cover drawn open. strArgument Close makes the next tap on that cover close it.
            zoomArr = new string[]{"1","DevilUnder"};
            zoomStartClick(zoomArr);
            gameManagerObj.uisZmDevilUnderCover.spriteName = "bg3_ZmShelfOpen";
            gameManagerObj.gbmZmDevilUnder.strArgument = "Close";
        } else if (itemType == "Item3") {
            zoomArr = new string[]{"1","Pole"};
            zoomStartClick(zoomArr);
            gameManagerObj.uisZmPoleCover.spriteName = "bg2_ZmPoleOpen";
            gameManagerObj.gbmZmPoleCover.strArgument="Close";
            // Opening the Pole zoom makes zoomStartClick build the pole lock panel through
            // callLockPanel; it is removed here because the pole is already open.
            if(goZmView2Lock!=null){
                Destroy(goZmView2Lock);
                goZmView2Lock = null;
            }
        } else if (itemType == "Item4") {
            zoomArr = new string[]{"1","AngelUnder"};
            zoomStartClick(zoomArr);
            gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen";
            gameManagerObj.gbmZmAngelUnder.strArgument = "Close";
            // Opening AngelUnder makes zoomStartClick build the alphabet panel through
            // callLockPanelAlphabet; it is removed here because the shelf is already open.
            Destroy(goZmLockOnAngel);
            goZmLockOnAngel = null;
        } else if (itemType == "Item5") {
            zoomArr = new string[] { "1", "Bag" };
            zoomStartClick(zoomArr);
            gameManagerObj.uisZmBag.spriteName = "bg1_ZmBagOpen";
            gameManagerObj.gbmZmBag.strArgument = "Close";
        }
        AudioMng.instance.playSE("asItemGetSE");
    }
    // アイテム選択時処理
    private void itemChoiceOn(string[] argumentArr) {
        // The first entry must parse as an int, or int.Parse throws FormatException before the
        // base call runs.
        int iNumber = int.Parse(argumentArr[0]);
        string strType = argumentArr[1];
        gameManagerObj.baseItemChoiceOn(argumentArr);
    }
    // ズーム開始処理
    private void zoomStartClick(string[] argumentArr) {
        // argumentArr is {number, zoom type}; for example {"1","Item3"} opens item 3's close-up
        // with iNumber 1.
        int iNumber = int.Parse(argumentArr[0]);
        string strType = argumentArr[1];
        // Every stage object left in the zoom layer is destroyed first, so each branch below
        // starts from an empty layer and spawns its own objects.
        zmObjAllNoneActive();
        gameManagerObj.baseZoomStartClick(strType, iNumber);
        if (strType == "Item1") { // アイテム1(赤い氷)
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(30, "Item");
            // The dialogue footer is pointed back at zoomEndClick with the same type and number,
            // so dismissing the text closes this same zoom.
            gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
            gameManagerObj.gbmSerifFotter.strArgument = strType;
            gameManagerObj.gbmSerifFotter.intArgument = iNumber;
            gameManagerObj.uisZmItem1Img.spriteName = "item_stg8_IceRed";
            if (goIceRed != null) {
                Destroy(goIceRed);
                goIceRed = null;
            }
        } else if (strType == "Item2") { // アイテム2(青い氷)
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(31, "Item");
            gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
            gameManagerObj.gbmSerifFotter.strArgument = strType;
            gameManagerObj.gbmSerifFotter.intArgument = iNumber;
            gameManagerObj.uisZmItem2Img.spriteName = "item_stg8_IceBlue";
            if(!gameManagerObj.item2GetFlg && goCrystal!=null){
                Destroy(goCrystal);
                goCrystal = null;
            }
        } else if (strType == "Item3") { // アイテム3(ハンマー頭)
            // Records that item 3's zoom is open, so createHummer can accept item 5 being chosen.
            bItem3ZoomFlg = true;
            if (!bHummerHaveFlg) {
                gameManagerObj.GCtalkingframemanager.StartTalkingSolo(32, "Item");
                gameManagerObj.uisZmItem3Img.spriteName = "item_stg8_HummerHead";
            } else {
                newItem3Atlas = (UIAtlas)goItem3NewAtlasPrefab.GetComponent("UIAtlas");
                gameManagerObj.uisZmItem3Img.atlas = newItem3Atlas;
                gameManagerObj.uisZmItem3Img.spriteName = "item_stg8_Hummer";
                gameManagerObj.GCtalkingframemanager.StartTalkingSolo(34, "Item");
            }
            gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
            gameManagerObj.gbmSerifFotter.strArgument = strType;
            gameManagerObj.gbmSerifFotter.intArgument = iNumber;
            if(!gameManagerObj.item3GetFlg && goHummerHead!=null){
                Destroy(goHummerHead);
                goHummerHead = null;
            }
            // After the pick has been changed, and once item 3 is owned, tapping item 3's image
            // calls createHummer.
            if (bIcePickChangeFlg && gameManagerObj.item3GetFlg) {
                gameManagerObj.gbmZmItem3.functionName = "createHummer";
                gameManagerObj.gbmZmItem3.intArgument = 0;
                gameManagerObj.gbmZmItem3.strArgument = string.Empty;
            }
        } else if (strType == "Item4") { // アイテム4(雪の結晶)
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(35, "Item");
            gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
            gameManagerObj.gbmSerifFotter.strArgument = strType;
            gameManagerObj.gbmSerifFotter.intArgument = iNumber;
            gameManagerObj.uisZmItem4Img.spriteName = "item_stg8_SnowCrystalYellow";
            if(goCrystal!=null){
                Destroy(goCrystal);
                goCrystal = null;
            }
        } else if (strType == "Item5") { // アイテム5(氷釣り)
            // Records that item 5's zoom is open, so createHummer can accept item 3 being chosen.
            bItem5ZoomFlg = true;
            if (!bIcePickChangeFlg) {
                gameManagerObj.GCtalkingframemanager.StartTalkingSolo(17, "Item");
                gameManagerObj.uisZmItem5Img.spriteName = "item_IcePic";
            } else {
                newItem5Atlas = (UIAtlas)goItem5NewAtlasPrefab.GetComponent("UIAtlas");
                gameManagerObj.uisZmItem5Img.atlas = newItem5Atlas;
                gameManagerObj.uisZmItem5Img.spriteName = "item_stg8_IcePicHandle";
                gameManagerObj.GCtalkingframemanager.StartTalkingSolo(33, "Item");
            }
            gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
            gameManagerObj.gbmSerifFotter.strArgument = strType;
            gameManagerObj.gbmSerifFotter.intArgument = iNumber;
            // Before the change, tapping the owned ice pick calls icePickClick; after it, the tap
            // calls createHummer. If item 5 is unowned and unchanged, the button is left as it
            // was.
            if (gameManagerObj.item5GetFlg && !bIcePickChangeFlg) {
                gameManagerObj.gbmZmItem5.functionName = "icePickClick";
                gameManagerObj.gbmZmItem5.intArgument = 0;
                gameManagerObj.gbmZmItem5.strArgument = string.Empty;
            } else if(bIcePickChangeFlg) {
                gameManagerObj.gbmZmItem5.functionName = "createHummer";
                gameManagerObj.gbmZmItem5.intArgument = 0;
                gameManagerObj.gbmZmItem5.strArgument = string.Empty;
            }
        } else if (strType == "Pole") {  // 北の南京錠
            // The pole zoom always shows the digit panel here; poleClick and zoomEndClick remove
            // it once the pole is open.
            callLockPanel();
        } else if (strType == "AngelUnder") { // 金庫３アルファベット
            callLockPanelAlphabet();
        } else if (strType == "Lake") { // 部屋
            if (goZmLakePass == null) {
                // Each pass branch below also loads the lake background into the manager's
                // goZmLake; zoomEndClick destroys it along with the pass.
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/ZmLakePass", typeof(GameObject));
                goZmLakePass = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(goZmLakePass, gameManagerObj.goPanelZoom, new Vector3(0, 0f, 0f));
            }
        } else if (strType == "LakePassRed") { // 赤い招待状
            if (goZmLakePassRed == null) {
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/ZmLakePassRed", typeof(GameObject));
                goZmLakePassRed = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(goZmLakePassRed, gameManagerObj.goPanelZoom, new Vector3(0, 0f, 0f));
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmLake", typeof(GameObject));
                gameManagerObj.goZmLake = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(gameManagerObj.goZmLake, gameManagerObj.goPanelZoom, new Vector3(0, 0f, 0f));
            }
        } else if (strType == "LakePassBlue") { // 青い招待状
            if (goZmLakePassBlue == null) {
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/ZmLakePassBlue", typeof(GameObject));
                goZmLakePassBlue = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(goZmLakePassBlue, gameManagerObj.goPanelZoom, new Vector3(0, 0f, 0f));
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Zoom/ZmLake", typeof(GameObject));
                gameManagerObj.goZmLake = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(gameManagerObj.goZmLake, gameManagerObj.goPanelZoom, new Vector3(0, 0f, 0f));
            }
        }
        // Frees assets released by the zoom-layer cleanup and the replaced objects.
        Resources.UnloadUnusedAssets();
    }
    // ズーム終了処理
    private void zoomEndClick(string[] argumentArr) {
        // Closes a zoom. For an item that is still unowned, the view falls back to the open
        // container it came from, with the item respawned there. Container zooms remove the
        // objects they spawned.
        int iNumber = int.Parse(argumentArr[0]);
        string strType = argumentArr[1];
        gameManagerObj.baseZoomEndClick(strType, iNumber);
        // Clearing both flags here keeps createHummer from accepting a combination after the item
        // zoom has closed.
        bItem3ZoomFlg = false;
        bItem5ZoomFlg = false;
        if (strType == "Item1") { // アイテム1(赤い氷)
            if (!gameManagerObj.item1GetFlg) {
                zoomArr = new string[]{"1","DevilUnder"};
                // zoomStartClick clears the zoom layer, so the red ice has to be spawned after
                // that call.
                zoomStartClick(zoomArr);
                gameManagerObj.uisZmDevilUnderCover.spriteName = "bg3_ZmShelfOpen";
                gameManagerObj.gbmZmDevilUnder.strArgument = "Close";
                if(goIceRed==null){
                    gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/IceRed", typeof(GameObject));
                    goIceRed = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                    gameManagerObj.ajustInstantiateObj(goIceRed, gameManagerObj.goPanelZoom, new Vector3(0, 0f, 0f));
                }
            }
        } else if (strType == "Item3") { // アイテム3(ハンマー頭)
            if (!gameManagerObj.item3GetFlg) {
                zoomArr = new string[]{"1","Pole"};
                // Reopening the Pole zoom builds the lock panel again, so it is destroyed just
                // below, after the hammer head is spawned.
                zoomStartClick(zoomArr);
                gameManagerObj.uisZmPoleCover.spriteName = "bg2_ZmPoleOpen";
                gameManagerObj.gbmZmPoleCover.strArgument="Close";
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/HummerHead", typeof(GameObject));
                goHummerHead = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(goHummerHead,gameManagerObj.goPanelZoom, new Vector3(0, 0f, 0f));
                if (goZmView2Lock != null) {
                    Destroy(goZmView2Lock);
                    goZmView2Lock = null;
                }
            }
        } else if (strType == "Item4") { // アイテム4(雪の結晶)
            if (!gameManagerObj.item4GetFlg) {
                zoomArr = new string[]{"1","AngelUnder"};
                // Reopening AngelUnder builds the alphabet panel, so it is destroyed after the
                // crystal is placed.
                zoomStartClick(zoomArr);
                gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen";
                gameManagerObj.gbmZmAngelUnder.strArgument = "Close";
                if(goCrystal==null){
                    gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/SnowCrystal", typeof(GameObject));
                    goCrystal = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                    gameManagerObj.ajustInstantiateObj(goCrystal, gameManagerObj.goPanelZoom, new Vector3(0, 0f, 0f));
                }
                Destroy(goZmLockOnAngel);
                goZmLockOnAngel = null;
            }
        } else if (strType == "Item5") { // アイテム5(氷釣り)
            if (!gameManagerObj.item5GetFlg) {
                zoomArr = new string[] { "1", "Bag" };
                zoomStartClick(zoomArr);
                gameManagerObj.uisZmBag.spriteName = "bg1_ZmBagOpen";
                gameManagerObj.gbmZmBag.strArgument = "Close";
                // The existing ice pick is reactivated if it is still around; otherwise a new one
                // is created under the bag zoom.
                if (goIcePick == null) {
                    gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Item/IcePick", typeof(GameObject));
                    goIcePick = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                    gameManagerObj.ajustInstantiateObj(goIcePick, gameManagerObj.goZmBag, new Vector3(0, 0f, 0f));
                } else {
                    goIcePick.SetActive(true);
                }
            }
        } else if(strType == "Pole") {  // 北の南京錠
            // Leaving the pole zoom removes the crystal, the lock panel and the hammer head.
            Destroy(goCrystal);
            goCrystal = null;
            Destroy(goZmView2Lock);
            goZmView2Lock = null;
            if (goHummerHead != null) {
                Destroy(goHummerHead);
                goHummerHead = null;
            }
        } else if(strType == "AngelUnder") { // 金庫３アルファベット
            Destroy(goZmLockOnAngel);
            goZmLockOnAngel = null;
            Destroy(goCrystal);
            goCrystal = null;
        } else if(strType == "DevilUnder") { // 氷
            Destroy(goIceRed);
            goIceRed = null;
        } else if (strType == "Lake") { // 部屋
            if (goZmLakePass != null) {
                Destroy(goZmLakePass);
                goZmLakePass = null;
            }
        } else if(strType == "LakePassRed") { // 赤い招待状
            // Closing a pass removes it and the lake background, then returns to the plain lake
            // zoom and clears the flag so lakeClick responds again.
            Destroy(goZmLakePassRed);
            goZmLakePassRed = null;
            Destroy(gameManagerObj.goZmLake);
            gameManagerObj.goZmLake = null;
            zoomArr = new string[]{"1","Lake"};
            zoomStartClick(zoomArr);
            bLakePassShowFlg = false;
        } else if (strType == "LakePassBlue") { // 青い招待状
            Destroy(goZmLakePassBlue);
            goZmLakePassBlue = null;
            Destroy(gameManagerObj.goZmLake);
            gameManagerObj.goZmLake = null;
            zoomArr = new string[]{"1","Lake"};
            zoomStartClick(zoomArr);
            bLakePassShowFlg = false;
        }
        Resources.UnloadUnusedAssets();
    }
    // ズーム配下のオブジェクト非表示化
    private void zmObjAllNoneActive() {
        // The lake-pass flag is reset, and each stage object that can sit in the zoom layer is
        // destroyed with its field set to null, so later null checks treat it as gone. goIcePick
        // is not touched.
        bLakePassShowFlg = false;
        gameManagerObj.baseZmObjAllNoneActive();
        if (goZmLakePass != null) { // 部屋
            Destroy(goZmLakePass);
            goZmLakePass = null;
        }
        if (goZmLakePassRed != null) { // 赤い招待状
            Destroy(goZmLakePassRed);
            goZmLakePassRed = null;
        }
        if (goZmLakePassBlue != null) { // 青い招待状
            Destroy(goZmLakePassBlue);
            goZmLakePassBlue = null;
        }
        if (goHummerHead != null) { // アイテム3(ハンマー頭)
            Destroy(goHummerHead);
            goHummerHead = null;
        }
        if (goZmView2Lock != null) {
            Destroy(goZmView2Lock);
            goZmView2Lock = null;
        }
        if (goIceRed != null) { // アイテム1(赤い氷)
            Destroy(goIceRed);
            goIceRed = null;
        }
        if(goCrystal!=null){ // アイテム4(雪の結晶)
            Destroy(goCrystal);
            goCrystal = null;
        }
        if(goZmLockOnAngel!=null){
            Destroy(goZmLockOnAngel);
            goZmLockOnAngel = null;
        }
        if (gameManagerObj.goZmLake != null) { // 湖
            Destroy(gameManagerObj.goZmLake);
            gameManagerObj.goZmLake = null;
        }
    }
    // 氷のひび入り
    private void crackClick() { // 音鳴らす
        // Hits count only while the hammer exists and item 3 is selected. The count rises before
        // the limit check, so going from 1 to 4 takes three hits, and any later hit returns with
        // no sound or sprite change.
        if (bHummerHaveFlg && gameManagerObj.bItem3ChoiceFlg) {
            iCrackClickCount++;
            if (iCrackClickCount > 4) {
                return;
            }
            AudioMng.instance.playSE("asBreakSE");
            uisCrack.spriteName = "stg8_bg1_Hibi" + iCrackClickCount;

            // The fourth stage spawns the blue ice while it is unowned and marks the crack
            // complete; the gallery card follows the same saved-value rule as view 6.
            if (iCrackClickCount == 4) {
                if (!gameManagerObj.item2GetFlg) {
                    gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/IceBlue", typeof(GameObject));
                    goIceBlue = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                    gameManagerObj.ajustInstantiateObj(goIceBlue, gameManagerObj.goPanelView1, new Vector3(0, -65f, 0f));
                    bClackCompFlg = true;
                }
                if (PlayerPrefs.GetInt("iGalleryNo08") != 1 && gameManagerObj.goGalleryItem == null) {
                    gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/GalleryCard", typeof(GameObject));
                    gameManagerObj.goGalleryItem = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                    gameManagerObj.ajustInstantiateObj(gameManagerObj.goGalleryItem, gameManagerObj.goPanelView1, new Vector3(0, -65f, 0f));
                }
            }
        } else if (gameManagerObj.bItem5ChoiceFlg && !bIcePickChangeFlg) {
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(2,"Stg08"); // 壊れない
            AudioMng.instance.playSE("asCrystalSE");
        } else {
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(1,"Stg08"); // 何かで破れそう
        }
    }
    // ハンマー作成
    private void createHummer() {
        // One item's zoom must be open while the other item is selected, and only before the
        // hammer exists. For example, item 5 zoomed with item 3 chosen passes; item 3 zoomed with
        // item 3 chosen fails.
        if (((bItem3ZoomFlg && gameManagerObj.bItem5ChoiceFlg) || (bItem5ZoomFlg && gameManagerObj.bItem3ChoiceFlg)) && !bHummerHaveFlg) {
            string[] _argumentArr;
            // When item 5's zoom is the open one, zoomEndClick closes it before item 5 is
            // consumed.
            if (bItem3ZoomFlg) {
                _argumentArr= new string[]{"1","Item3"};
            } else if (bItem5ZoomFlg) {
                _argumentArr= new string[]{"1","Item5"};
                zoomEndClick(_argumentArr);
            }
            bItem3ZoomFlg = false;
            bItem5ZoomFlg = false;
            // Item 5 is consumed: its icon goes through costItemIcon, then its icon and zoom
            // objects are destroyed. The item 3 icon becomes the hammer.
            gameManagerObj.costItemIcon(gameManagerObj.item5IconObj, gameManagerObj.item5IconGbm);
            Destroy(gameManagerObj.item5IconObj);
            gameManagerObj.item5IconObj = null;
            Destroy(gameManagerObj.goZmItem5);
            gameManagerObj.goZmItem5 = null;
            gameManagerObj.uisItem3Icon.spriteName = "Iconitem_stg8_Hummer";
            // Set before zoomStartClick, so that call already takes the hammer branch for item 3.
            bHummerHaveFlg = true;
            _argumentArr = new string[]{"1","Item3"};
            zoomStartClick(_argumentArr);
            newItem3Atlas = (UIAtlas)goItem3NewAtlasPrefab.GetComponent("UIAtlas");
            gameManagerObj.uisZmItem3Img.atlas = newItem3Atlas;
            gameManagerObj.uisZmItem3Img.spriteName = "item_stg8_Hummer";
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(34, "Item");
            // The dialogue footer closes item 3's zoom with number 1 when dismissed.
            gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
            gameManagerObj.gbmSerifFotter.strArgument="Item3";
            gameManagerObj.gbmSerifFotter.intArgument=1;
            AudioMng.instance.playSE("asItemGetSE");
        }
    }
    // 氷釣り先端変化
    private void icePickClick() {
        // Runs once: after the flag is set, later taps return at once.
        if (bIcePickChangeFlg) {
            return;
        }
        // 変更用画像
        newItem5Atlas = (UIAtlas)goItem5NewAtlasPrefab.GetComponent("UIAtlas");
        // Item 5's zoom image and inventory icon switch to the changed pick art from the second
        // atlas.
        gameManagerObj.uisZmItem5Img.atlas = newItem5Atlas;
        bIcePickChangeFlg = true;
        gameManagerObj.uisZmItem5Img.spriteName = "item_stg8_IcePicHandle";
        gameManagerObj.uisItem5Icon.spriteName = "Iconitem_stg8_IcePicHandle";
        gameManagerObj.GCtalkingframemanager.StartTalkingSolo(33, "Item");
        gameManagerObj.gbmSerifFotter.functionName = "zoomEndClick";
        gameManagerObj.gbmSerifFotter.strArgument = "Item5";
        gameManagerObj.gbmSerifFotter.intArgument = 1;
        // Item 5's zoom button now leads to createHummer, which also needs item 3 selected.
        gameManagerObj.gbmZmItem5.functionName = "createHummer";
        gameManagerObj.gbmZmItem5.intArgument = 0;
        gameManagerObj.gbmZmItem5.strArgument = string.Empty;
        AudioMng.instance.playSE("asDoorKeyOpentSE");
    }
    // 招待状クリック
    private void lakePassClick() {
        // The selected item decides the pass: item 1 opens the red pass and item 2 the blue one;
        // with neither selected, only a line is shown.
        if (gameManagerObj.bItem1ChoiceFlg) { // 赤い招待状
            gameManagerObj.GCtalkingframemanager.EndTalking();
            AudioMng.instance.playSE("asItemGetSE");
            zoomArr = new string[]{"1","LakePassRed"};
            zoomStartClick(zoomArr);
            // Set after zoomStartClick, because zmObjAllNoneActive inside it clears this flag; in
            // the other order lakeClick would stay active behind the pass.
            bLakePassShowFlg = true;
        } else if (gameManagerObj.bItem2ChoiceFlg) { // 青い招待状
            gameManagerObj.GCtalkingframemanager.EndTalking();
            zoomArr = new string[]{"1","LakePassBlue"};
            zoomStartClick(zoomArr);
            AudioMng.instance.playSE("asItemGetSE");
            bLakePassShowFlg = true;
        } else { // これでは行けなさそうだ
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(0,"Stg08");
        }
    }
    // 氷釣りクリック
    private void bagClick(string actType) {
        // The base method opens or closes the bag. Here the ice pick is hidden on Close, and shown
        // or created on Open while item 5 is unowned.
        gameManagerObj.baseBagClick(actType);
        if(actType=="Close") {
            if(goIcePick!=null){
                goIcePick.SetActive(false);
            }
        } else if (actType=="Open"){
            if (!gameManagerObj.item5GetFlg) {
                if (goIcePick == null) {
                    gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Item/IcePick", typeof(GameObject));
                    goIcePick = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                    gameManagerObj.ajustInstantiateObj(goIcePick, gameManagerObj.goZmBag, new Vector3(0, 0f, 0f));
                } else {
                    goIcePick.SetActive(true);
                }
            }
        }
    }
    // 窓クリック
    private void windowClick() {
        gameManagerObj.baseWindowClick();
    }
    // ズームポール南京錠パネル呼出し処理
    private void callLockPanel() {
        // Builds the pole panel once and caches its four digit objects and sprites in the manager;
        // later calls only reactivate it.
        if (goZmView2Lock == null) {
            gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/ZmLockOnPole", typeof(GameObject));
            goZmView2Lock = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
            gameManagerObj.ajustInstantiateObj(goZmView2Lock, gameManagerObj.goPanelZoom, new Vector3(0, 0f, 0f));
            gameManagerObj.goZmLockNumRight1 = goZmView2Lock.transform.FindChild("ImgNum1").gameObject;
            gameManagerObj.goZmLockNumRight2 = goZmView2Lock.transform.FindChild("ImgNum2").gameObject;
            gameManagerObj.goZmLockNumRight3 = goZmView2Lock.transform.FindChild("ImgNum3").gameObject;
            gameManagerObj.goZmLockNumRight4 = goZmView2Lock.transform.FindChild("ImgNum4").gameObject;
            gameManagerObj.uisZmLockNumRight1 = (UISprite)gameManagerObj.goZmLockNumRight1.GetComponent("UISprite");
            gameManagerObj.uisZmLockNumRight2 = (UISprite)gameManagerObj.goZmLockNumRight2.GetComponent("UISprite");
            gameManagerObj.uisZmLockNumRight3 = (UISprite)gameManagerObj.goZmLockNumRight3.GetComponent("UISprite");
            gameManagerObj.uisZmLockNumRight4 = (UISprite)gameManagerObj.goZmLockNumRight4.GetComponent("UISprite");
        } else {
            goZmView2Lock.SetActive(true);
        }
        // Digits are refreshed from the manager's stored values on each call, so a reopened panel
        // shows the last entry; for example a stored 7 gives sprite Number7.
        gameManagerObj.uisZmLockNumRight1.spriteName = "Number" + gameManagerObj.iLockNumberRight1;
        gameManagerObj.uisZmLockNumRight2.spriteName = "Number" + gameManagerObj.iLockNumberRight2;
        gameManagerObj.uisZmLockNumRight3.spriteName = "Number" + gameManagerObj.iLockNumberRight3;
        gameManagerObj.uisZmLockNumRight4.spriteName = "Number" + gameManagerObj.iLockNumberRight4;
    }
    // ズームアルファベット金庫パネル呼出し処理
    private void callLockPanelAlphabet() {
        // Builds the letter panel once and caches its four letter sprites in the manager; later
        // calls only reactivate it.
        if (goZmLockOnAngel == null) {
            gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/ZmLockOnAngel", typeof(GameObject));
            goZmLockOnAngel = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
            gameManagerObj.ajustInstantiateObj(goZmLockOnAngel, gameManagerObj.goPanelZoom, new Vector3(0, 0f, 0f));
            gameManagerObj.goZmLockNumLeft1 = goZmLockOnAngel.transform.FindChild("ImgNum1").gameObject;
            gameManagerObj.goZmLockNumLeft2 = goZmLockOnAngel.transform.FindChild("ImgNum2").gameObject;
            gameManagerObj.goZmLockNumLeft3 = goZmLockOnAngel.transform.FindChild("ImgNum3").gameObject;
            gameManagerObj.goZmLockNumLeft4 = goZmLockOnAngel.transform.FindChild("ImgNum4").gameObject;
            gameManagerObj.uisZmLockNumLeft1 = (UISprite)gameManagerObj.goZmLockNumLeft1.GetComponent("UISprite");
            gameManagerObj.uisZmLockNumLeft2 = (UISprite)gameManagerObj.goZmLockNumLeft2.GetComponent("UISprite");
            gameManagerObj.uisZmLockNumLeft3 = (UISprite)gameManagerObj.goZmLockNumLeft3.GetComponent("UISprite");
            gameManagerObj.uisZmLockNumLeft4 = (UISprite)gameManagerObj.goZmLockNumLeft4.GetComponent("UISprite");
        } else {
            goZmLockOnAngel.SetActive(true);
        }
        // Substring(index, 1) picks one letter, so index 2 gives sprite AlphabetC; an index
        // outside 0 to 25 throws ArgumentOutOfRangeException.
        gameManagerObj.uisZmLockNumLeft1.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberLeft1, 1);
        gameManagerObj.uisZmLockNumLeft2.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberLeft2, 1);
        gameManagerObj.uisZmLockNumLeft3.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberLeft3, 1);
        gameManagerObj.uisZmLockNumLeft4.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberLeft4, 1);
    }
    // ポールクリック
    private void poleClick(string actType) { // 音鳴らす
        // While the pole lock is closed, only the locked line and sound play, and the base method
        // is skipped.
        if (gameManagerObj.bView2PoleLockFlg) {
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14, "Common");
            AudioMng.instance.playSE("asDoorLockSE");
            return;
        }
        gameManagerObj.basePoleClick(actType);
        // Close removes the crystal and hammer head and shows the lock panel again. Open spawns
        // the hammer head unless item 3 is owned, and removes the lock panel.
        if (actType == "Close") {
            Destroy(goCrystal);
            goCrystal = null;
            callLockPanel();
            Destroy(goHummerHead);
            goHummerHead = null;
        } else if(actType=="Open") {
            if (!gameManagerObj.item3GetFlg) {
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/HummerHead", typeof(GameObject));
                goHummerHead = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(goHummerHead,gameManagerObj.goPanelZoom, new Vector3(0, 0f, 0f));
            }
            Destroy(goZmView2Lock);
            goZmView2Lock = null;
        }
    }
    // 悪魔の棚クリック
    private void devilShelfClick(string actType) { // 音鳴らす
        // Start does not set this lock flag, so its value comes from the manager.
        if (gameManagerObj.bLockOnDevilLockFlg) {
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14, "Common");
            AudioMng.instance.playSE("asDoorLockSE");
            return;
        }
        gameManagerObj.baseDevilShelfClick(actType);
        // Close removes the red ice; Open spawns it again unless item 1 is owned.
        if (actType == "Close") {
            Destroy(goIceRed);
            goIceRed = null;
        } else if(actType=="Open") {
            if (!gameManagerObj.item1GetFlg) {
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/IceRed", typeof(GameObject));
                goIceRed = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(goIceRed, gameManagerObj.goPanelZoom, new Vector3(0, 0f, 0f));
            }
        }
    }
    // 女王の棚クリック
    private void queenShelfClick(string actType) {
        // The same locked check as the other shelves, with no stage objects to manage afterwards.
        if (gameManagerObj.bLockOnQueenLockFlg) {
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14, "Common");
            AudioMng.instance.playSE("asDoorLockSE");
            return;
        }
        gameManagerObj.baseQueenShelfClick(actType);
    }
    // 天使の棚クリック
    private void angelShelfClick(string actType) { // 音鳴らす
        // While the letter lock is closed, only the locked line and sound play.
        if (gameManagerObj.bLockOnAngelLockFlg) {
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(14, "Common");
            AudioMng.instance.playSE("asDoorLockSE");
            return;
        }
        gameManagerObj.baseAngelShelfClick(actType);
        // Close removes the crystal and shows the letter panel again. Open spawns the crystal
        // unless item 4 is owned.
        if (actType == "Close") {
            Destroy(goCrystal);
            goCrystal = null;
            callLockPanelAlphabet();
        } else if(actType=="Open") {
            if (!gameManagerObj.item4GetFlg) {
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/SnowCrystal", typeof(GameObject));
                goCrystal = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(goCrystal, gameManagerObj.goPanelZoom, new Vector3(0, 0f, 0f));
            }
            // Open hides the letter panel rather than destroying it, so callLockPanelAlphabet can
            // reactivate it on Close.
            goZmLockOnAngel.SetActive(false);
        }
    }
    // View6ドアクリック
    private IEnumerator view6DoorClick() {
        // As an IEnumerator, these steps run only when started as a coroutine. With the snow
        // crystal selected, the item is used and the stage is cleared; otherwise the base door
        // handler runs.
        if (gameManagerObj.bItem4ChoiceFlg) {
            // The selection is cleared at once, so the crystal cannot be used a second time during
            // the wait.
            gameManagerObj.bItem4ChoiceFlg = false;
            gameManagerObj.costItemIcon(gameManagerObj.item4IconObj, gameManagerObj.item4IconGbm);
            gameManagerObj.StartCoroutine("useCrystal", new Vector3(-85f, -96, 0f));
            // The icon and zoom object stay in place for 4 seconds after useCrystal starts; then
            // they are destroyed and the stage is flagged clear.
            yield return new WaitForSeconds(4f);
            Destroy(gameManagerObj.item4IconObj);
            gameManagerObj.item4IconObj = null;
            Destroy(gameManagerObj.goZmItem4);
            gameManagerObj.goZmItem4 = null;
            Resources.UnloadUnusedAssets();
            gameManagerObj.bStageClearFlg = true;
            gameManagerObj.GCtalkingframemanager.StartTalking(12);
        } else {
            gameManagerObj.baseView6DoorClick();
        }
    }
    // カーテンクリック 
    private void curtainClick() {
        gameManagerObj.baseCurtainClick();
    }
    // 右通路クリック
    private void rightPassClick() {
        gameManagerObj.GCtalkingframemanager.StartTalkingSolo(0, "Stg04");
    }
    // 右ロック記号クリック
    private void lockHintClick() {
        gameManagerObj.GCtalkingframemanager.StartTalkingSolo(1, "Stg04");
    }
    // View7クリック
    private void view7Click() {
        gameManagerObj.baseView7Click();
    }
    // 湖 
    private void lakeClick() {
        // While a pass close-up is shown, taps on the lake are ignored.
        if(bLakePassShowFlg){
            return;
        }
        gameManagerObj.baseLakeClick();
    }
    // 結晶クリック 
    private void crystalClick() {
        gameManagerObj.baseCrystalClick();
    }
    // ポールパネル
    private void inputLockPolePanel(string[] argumentArr) {
        // Once the code has been solved, any input on the panel just opens the pole.
        if(!bPolePanelLockFlg){
            poleClick("Open");
            return;
        }
        // After the base method handles the input, the four right-lock values are joined as text;
        // for example 1, 2, 3 and 4 give 1234. That text is compared with strLockWordPole.
        gameManagerObj.baseInputLockRightPanel(argumentArr, strLockWordPole);
        gameManagerObj.strLockTextRight = gameManagerObj.iLockNumberRight1.ToString() + gameManagerObj.iLockNumberRight2.ToString() + gameManagerObj.iLockNumberRight3.ToString() + gameManagerObj.iLockNumberRight4.ToString();
        // A match unlocks only while item 3 is unowned. It clears the manager's pole lock, spawns
        // the hammer head, draws the cover open and stops further checks.
        if (strLockWordPole == gameManagerObj.strLockTextRight && !gameManagerObj.item3GetFlg) {
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(15,"Common");
            AudioMng.instance.playSE("asDoorKeyOpentSE");
            gameManagerObj.bView2PoleLockFlg = false;
            gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/HummerHead", typeof(GameObject));
            goHummerHead = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
            gameManagerObj.ajustInstantiateObj(goHummerHead,gameManagerObj.goPanelZoom, new Vector3(0, 0f, 0f));
            Destroy(goZmView2Lock);
            goZmView2Lock = null;
            gameManagerObj.uisZmPoleCover.spriteName = "bg2_ZmPoleOpen";
            gameManagerObj.gbmZmPoleCover.strArgument="Close";
            bPolePanelLockFlg = false;
        }
    }
    // アルファベット金庫
    private void inputLockPanelAlphabet(string[] argumentArr) { // 音鳴らす
        // Once the letter lock is open, panel input opens the shelf instead.
        if (!gameManagerObj.bLockOnAngelLockFlg){    // アルファベットの金庫
            angelShelfClick("Open");
            return;
        }
        AudioMng.instance.playSE("asSafeButtonSE");
        // 25 is the last valid index in allAlphabet; stepping past it wraps to 0, so Z at 25
        // becomes A at 0.
        int iAlphabetSIze = 25;
        int iNumber = int.Parse(argumentArr[0]);
        string strType = argumentArr[1];
        // Only down steps a wheel, and only for wheels 1 to 4; any other input changes nothing but
        // still reruns the match check below.
        if (strType == "down") {
            switch (iNumber) {
                case 1: 
                    gameManagerObj.iLockNumberLeft1 = gameManagerObj.iLockNumberLeft1 + 1;
                    if (gameManagerObj.iLockNumberLeft1 > iAlphabetSIze) {
                        gameManagerObj.iLockNumberLeft1 = 0;
                    }
                    gameManagerObj.uisZmLockNumLeft1.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberLeft1, 1);
                break;
                case 2:
                    gameManagerObj.iLockNumberLeft2 = gameManagerObj.iLockNumberLeft2 + 1;
                    if (gameManagerObj.iLockNumberLeft2 > iAlphabetSIze) {
                        gameManagerObj.iLockNumberLeft2 = 0;
                    }
                    gameManagerObj.uisZmLockNumLeft2.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberLeft2, 1);
                break;
                case 3:
                    gameManagerObj.iLockNumberLeft3 = gameManagerObj.iLockNumberLeft3 + 1;
                    if (gameManagerObj.iLockNumberLeft3 > iAlphabetSIze) {
                        gameManagerObj.iLockNumberLeft3 = 0;
                    }
                    gameManagerObj.uisZmLockNumLeft3.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberLeft3, 1);
                break;
                case 4:
                    gameManagerObj.iLockNumberLeft4 = gameManagerObj.iLockNumberLeft4 + 1;
                    if (gameManagerObj.iLockNumberLeft4 > iAlphabetSIze) {
                        gameManagerObj.iLockNumberLeft4 = 0;
                    }
                    gameManagerObj.uisZmLockNumLeft4.spriteName = "Alphabet" + allAlphabet.Substring(gameManagerObj.iLockNumberLeft4, 1);
                break;
            }
        }
        // Indices are joined as decimal text with no separators, so indices 10 to 25 add two
        // digits; for example 1, 12, 0 and 5 give 11205. The answer is compared with this string.
        gameManagerObj.strLockTextLeft = gameManagerObj.iLockNumberLeft1.ToString() + gameManagerObj.iLockNumberLeft2.ToString() + gameManagerObj.iLockNumberLeft3.ToString() + gameManagerObj.iLockNumberLeft4.ToString();
        if (strLockWordRight == gameManagerObj.strLockTextLeft) {
            gameManagerObj.GCtalkingframemanager.StartTalkingSolo(15,"Common");
            AudioMng.instance.playSE("asDoorKeyOpentSE");
            gameManagerObj.bLockOnAngelLockFlg = false;
            AudioMng.instance.playSE("asDoorKeyOpentSE");
            // On a match, the crystal is spawned unless item 4 is owned, the cover is drawn open,
            // the panel is destroyed, and the next cover tap is set to close.
            if (!gameManagerObj.item4GetFlg) {
                gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Stage8/SnowCrystal", typeof(GameObject));
                goCrystal = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
                gameManagerObj.ajustInstantiateObj(goCrystal, gameManagerObj.goPanelZoom, new Vector3(0, 0f, 0f));
            }
            gameManagerObj.bLockOnAngelLockFlg = false;
            gameManagerObj.uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen";
            Destroy(goZmLockOnAngel);
            goZmLockOnAngel = null;
            gameManagerObj.gbmZmAngelUnder.strArgument = "Close";
        }
    }
    // ニック会話
    private void talkNics() {
        // Plays the zoom sound and starts dialogue 3.
        AudioMng.instance.playSE("asZoomSE");
        gameManagerObj.GCtalkingframemanager.StartTalking(3);
    }
	#endregion
	#region <<<<<<<<<<<< コルーチン >>>>>>>>>>>>
	#endregion
}
