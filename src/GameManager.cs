using UnityEngine;
using System.Collections;
using System.Collections.Generic;
 
/// <summary>
/// Shared scene controller for every stage. It builds and destroys view objects, zoom overlays,
/// inventory icons, dialogue, help, locks, gallery cards and crystal effects, and it records the
/// stage clear. Most object references are filled in at runtime, so they are marked NonSerialized
/// and start empty.
/// </summary>
public class GameManager : MonoBehaviour
{
	//talkingFrameManager取得用
	[System.NonSerialized]
    	public TalkingFrameManager GCtalkingframemanager;

	//共通関連
	[System.NonSerialized]
	public bool bShelfLockFlg = true;
	[System.NonSerialized]
	public bool textDoorDefaultFlg = true;
	[System.NonSerialized]
	public bool textView1DefaultFlg = true;
	[System.NonSerialized]
	public bool textWindowDefaultFlg = true;
	[System.NonSerialized]
	public bool textDevilDefaultFlg = true;
	[System.NonSerialized]
	public bool textQueenDefaultFlg = true;
	[System.NonSerialized]
	public bool textAngelDefaultFlg = true;
	[System.NonSerialized]
	public bool textThroneDefaultFlg = true;
	[System.NonSerialized]
	public bool textSceneryDefaultFlg = true;
	[System.NonSerialized]
	public bool textView6DefaultFlg = true;
	[System.NonSerialized]
	public bool textCurtainDefaultFlg = true;
	/// <summary>
	/// baseView7Click checks this flag: while it is true, tapping view 7 plays talk 11 from the
	/// Common set, and once it is false the tap does nothing at all.
	/// </summary>
	[System.NonSerialized]
	public bool textView7DefaultFlg = true;
	[System.NonSerialized]
	public bool textLakeDefaultFlg = true;
	[System.NonSerialized]
	public bool textCrystalDefaultFlg = true;
	
	[System.NonSerialized]
	public bool bDoorOpenFlg;
	[System.NonSerialized]
	public bool bEscapeFlg;
	/// <summary>
	/// Slot occupancy for the six inventory positions. itemGetNo sets the lowest false flag and
	/// returns its number, and costItemIcon clears the flag named by an icon's intArgument, so a
	/// used-up item's slot is handed out again to the next item picked up.
	/// </summary>
	[System.NonSerialized]
	public bool bItemGetFlg1;
	[System.NonSerialized]
	public bool bItemGetFlg2;
	[System.NonSerialized]
	public bool bItemGetFlg3;
	[System.NonSerialized]
	public bool bItemGetFlg4;
	[System.NonSerialized]
	public bool bItemGetFlg5;
	[System.NonSerialized]
	public bool bItemGetFlg6;
	/// <summary>
	/// Stays false until help is closed for the first time on stage 1. While it is false on stage
	/// 1, finishing a conversation in baseSerifProgress opens help instead of restoring the footer.
	/// </summary>
	[System.NonSerialized]
	public bool bFirstHelpFlg;
	
	/// <summary>
	/// Seconds since the last blink cycle began. Update adds Time.deltaTime while the eye object
	/// exists, and WaitForIt sets it back to 0. It keeps counting during a cycle's wait, so it
	/// passes fClearBlinkTime again about 0.6 seconds later.
	/// </summary>
	protected float fBlinkTime = 0; // 所与の時間を計る。

	//2ポール専用

	[System.NonSerialized]
	public bool bView2PoleLockFlg;
	
	//3共通

	[System.NonSerialized]
	public bool bLockOnDevilLockFlg;
	[System.NonSerialized]
	public bool bLockOnQueenLockFlg;
	[System.NonSerialized]
	public bool bLockOnAngelLockFlg;

	[System.NonSerialized]
	public bool bLockOpenFlg;
	
	[System.NonSerialized]
	public string strLockTextLeft = "0000";
	[System.NonSerialized]
	public string strLockTextRight = "0000";

	/// <summary>
	/// Read once in baseStart from the ClearFlg key, with 0 when nothing has been saved.
	/// </summary>
	[System.NonSerialized]
	public int clearFlg;
	[System.NonSerialized]
	public bool bStageClearFlg;

	[System.NonSerialized]
	public bool keyFlg;
	[System.NonSerialized]
	public GameObject goGalleryGet;
	[System.NonSerialized]
	public GameObject goGalleryGetButton;
	[System.NonSerialized]
	public GameButtonManager gbmGalleryGetButton;
	[System.NonSerialized]
	public GameObject goGalleryGetImg;
	[System.NonSerialized]
	public UISprite uisGalleryGetImg;
	[System.NonSerialized]
	public GameButtonManager gbmGalleryGetImg;
	[System.NonSerialized]
	public BoxCollider bcGalleryGetImg;
	[System.NonSerialized]
	public GameObject goGalleryGetText;
	[System.NonSerialized]
	public UISprite uisGalleryGetText;

	[System.NonSerialized]
	public GameObject goGalleryItem;



	//共通関連
	[System.NonSerialized]
	public int iChalengeStage = 0;

	 /// <summary>
	 /// Set in the Inspector, unlike most fields here. goPlace carries the header title sprite that
	 /// baseFooterViewChangeClick renames for each view.
	 /// </summary>
	 public GameObject goPlace;
	 /// <summary>
	 /// Root UI panel. Awake looks for View1 under it and baseStart looks for Header; the help
	 /// panel, dialogue footer, bubble, gallery popup and white cover are all attached to it.
	 /// </summary>
	 public GameObject goUIPanel;
	 /// <summary>
	 /// Parent of the item icons and of the shared selection highlight. Both the icon positions and
	 /// the highlight positions are local to this object.
	 /// </summary>
	 public GameObject goHeaderItemBox;

	[System.NonSerialized]
	public UISprite uisPlace;

	[System.NonSerialized]
	public GameObject goRed;

	[System.NonSerialized]
	public GameObject goHeader;
		[System.NonSerialized]
		public GameObject goHeaderHelpButton;
		[System.NonSerialized]
		public UISprite uisHeaderHelpButton;
		[System.NonSerialized]
		public GameObject goHeaderHintButton;
		[System.NonSerialized]
		public UISprite uisHeaderHintButton;
		[System.NonSerialized]
		public GameObject goHeaderHomeButton;
		[System.NonSerialized]
		public UISprite uisHeaderHomeButton;

	 /// <summary>
	 /// Awake finds FooterBtnLeft and FooterBtnRight under this object. baseStart then reads their
	 /// sprites, button managers and colliders without null checks, so this must be assigned in the
	 /// Inspector.
	 /// </summary>
	 public GameObject goFooter;
		[System.NonSerialized]
		public GameObject goFooterBtnLeft;
		[System.NonSerialized]
		public BoxCollider bcFooterBtnLeft;
		[System.NonSerialized]
		public GameButtonManager gbmFooterBtnLeft;
		[System.NonSerialized]
		public GameObject goFooterBtnLeftImg;
		[System.NonSerialized]
		public UISprite uisFooterBtnLeftImg;
		[System.NonSerialized]
		public GameObject goFooterBtnRight;
		[System.NonSerialized]
		public BoxCollider bcFooterBtnRight;
		[System.NonSerialized]
		public GameButtonManager gbmFooterBtnRight;
		[System.NonSerialized]
		public GameObject goFooterBtnRightImg;
		[System.NonSerialized]
		public UISprite uisFooterBtnRightImg;
		
	/// <summary>
	/// One highlight shared by every item. It is created by the first baseItemChoiceOn;
	/// baseItemChoiceOff, chgItemChoiceBg, ofItemIconChoiceOtherBg and costItemIcon use it without
	/// a check, so they reach a null reference if no item has been selected yet.
	/// </summary>
	[System.NonSerialized]
	public GameObject goItemChoiceBg;
	
	/// <summary>
	/// Found in Awake. The prefabs of every view number from 1 to 8 are parented under this one
	/// panel, and so are the door crystals and the effects created by useCrystal.
	/// </summary>
	[System.NonSerialized]
	public GameObject goPanelView1;
	[System.NonSerialized]
	public GameObject goPanelView2;
	[System.NonSerialized]
	public GameObject goPanelView3;
	[System.NonSerialized]
	public GameObject goPanelView4;
	[System.NonSerialized]
	public GameObject goPanelView5;
	[System.NonSerialized]
	public GameObject goPanelView6;
	[System.NonSerialized]
	public GameObject goPanelView7;
	[System.NonSerialized]
	public GameObject goPanelView8;
	
	/// <summary>
	/// Parent of all zoom content, set in the Inspector. baseZoomStartClick activates it last and
	/// baseFooterViewChangeClick deactivates it; baseZoomEndClick leaves its active state alone and
	/// hides only the backgrounds and the object it closes.
	/// </summary>
	public GameObject goPanelZoom;
		[System.NonSerialized]
		public GameObject goZoomBg;
		[System.NonSerialized]
		public UISprite uisZoomBg;
		[System.NonSerialized]
		public GameObject goZoomBgItem;

	[System.NonSerialized]
	public GameObject[] goViewArr;
	
	/// <summary>
	/// Holds the type string of the last zoom opened; baseZoomEndClick does not clear it.
	/// </summary>
	[System.NonSerialized]
	public string sZoomObjName = string.Empty;
	
	/// <summary>
	/// True from baseZoomStartClick until baseZoomEndClick. showHelp and homeMove return early
	/// while it is set, and a view change does not reset it.
	/// </summary>
	[System.NonSerialized]
	public bool bZoomFlg = false;
	
	//イメージ

	[System.NonSerialized]
	public GameObject goWhite;

	/// <summary>
	/// The view background. Awake keeps its UIAtlas in uiaBg, whose replacement atlas changes per
	/// view, and its collider in bcBg.
	/// </summary>
	[System.NonSerialized]
	public GameObject goBg;
		[System.NonSerialized]
		public BoxCollider bcBg;
		[System.NonSerialized]
		public GameButtonManager gbmBg;

	
	[System.NonSerialized]
	public UIAtlas uiaBg;
	/// <summary>
	/// Per-view background atlases set in the Inspector. baseFooterViewChangeClick copies the one
	/// for the new view into uiaBgPrefab and then into uiaBg.replacement; for example, view 4 uses
	/// uiaBgView4.
	/// </summary>
	public UIAtlas uiaBgView1;
	public UIAtlas uiaBgView2;
	public UIAtlas uiaBgView3;
	public UIAtlas uiaBgView4;
	public UIAtlas uiaBgView5;
	public UIAtlas uiaBgView6;
	public UIAtlas uiaBgView7;
	public UIAtlas uiaBgView8;
	[System.NonSerialized]
	public UIAtlas uiaBgPrefab;
	
	/// <summary>
	/// Size of the footer ring. With the default 7 the arrows cycle through views 1 to 7, so the
	/// view 8 branch in baseFooterViewChangeClick is reached only when 8 is passed in directly.
	/// </summary>
	[System.NonSerialized]
	public int iViewNum = 7;
	[System.NonSerialized]
	public int panelViewNumber = 1;
	
	/// <summary>
	/// Scratch slot for the prefab most recently loaded with Resources.Load. Almost every creation
	/// step overwrites it, so its value means something only right after the load that set it.
	/// </summary>
	[System.NonSerialized]
	public GameObject goLoadPrefab;
	[System.NonSerialized]
	public GameObject resObj;
	[System.NonSerialized]
	public GameObject goPanelObj;

	/// <summary>
	/// Atlases read from goZmItem1Atlas to goZmItem8Atlas when each item zoom is first built, then
	/// assigned to that zoom's sprite.
	/// </summary>
	private UIAtlas newAtlas1;
	private UIAtlas newAtlas2;
	private UIAtlas newAtlas3;
	private UIAtlas newAtlas4;
	private UIAtlas newAtlas5;
	private UIAtlas newAtlas6;
	private UIAtlas newAtlas7;
	private UIAtlas newAtlas8;
	/// <summary>
	/// Scratch slot for the two zoom background prefabs. callZmBg, callZmBgItem and showHelp load
	/// into it, and destroyZmBg clears it.
	/// </summary>
	private GameObject goZmBgLoad;
	private GameObject targtObj;

	/// <summary>
	/// Dialogue footer, built on first need by callSerifFotter, baseSerifProgress or showHelp and
	/// after that only hidden and shown again. Its button's functionName is switched among
	/// showHelp, closeHelp and zoomEndClick by whichever feature is using it at the time.
	/// </summary>
	[System.NonSerialized]
	public GameObject goSerifFotter;
	[System.NonSerialized]
	public GameObject goSerifFotterBtn;
	[System.NonSerialized]
	public UISprite uisSerifFotterBtn;
	[System.NonSerialized]
	public GameButtonManager gbmSerifFotter;
	[System.NonSerialized]
	public GameObject goDummyCollider;
	/// <summary>
	/// Speech bubble built by callSerif. baseSerifProgress destroys it when a conversation ends, so
	/// the next callSerif picks the prefab for the current stage again.
	/// </summary>
	[System.NonSerialized]
	public GameObject goSerif;
	[System.NonSerialized]
	public UISprite uisSerif;

	[System.NonSerialized]
	public GameObject goBag;
	[System.NonSerialized]
	public GameObject goDoor;
		[System.NonSerialized]
		public UISprite uisDoor;
		[System.NonSerialized]
		public UISpriteAnimation uisaDoor;
	
	[System.NonSerialized]
	public GameObject goPoleCollider;
	[System.NonSerialized]
	public GameObject goWindowColliderLeftCollider;
	[System.NonSerialized]
	public GameObject goWindowColliderRight;
	
	[System.NonSerialized]
	public GameObject goAngelColliderTop;
	[System.NonSerialized]
	public GameObject goAngelColliderUnder;
	[System.NonSerialized]
	public GameObject goDevilColliderTop;
	[System.NonSerialized]
	public GameObject goDevilColliderUnder;
	[System.NonSerialized]
	public GameObject goQueenColliderTop;
	[System.NonSerialized]
	public GameObject goQueenColliderUnder;

	[System.NonSerialized]
	public GameObject goThroneCollider;
	[System.NonSerialized]
	public GameObject goPoleLeftCollider;
	[System.NonSerialized]
	public GameObject goPoleRightCollider;
	[System.NonSerialized]
	public BoxCollider bcPoleRightCollider;
	[System.NonSerialized]
	public BoxCollider bcPoleLeftCollider;

	[System.NonSerialized]
	public GameObject goTerraceCollider;

	[System.NonSerialized]
	public GameObject goCurtain;
		[System.NonSerialized]
		public UISpriteAnimation uisaCurtain;
		[System.NonSerialized]
		public UISprite uisCurtain;
	[System.NonSerialized]
	public GameObject goCurtainRightCollider;
	[System.NonSerialized]
	public GameObject goDoorView6;
	[System.NonSerialized]
	public GameObject goCrystalCollider;
	[System.NonSerialized]
	public GameObject goLakeCollider;

	[System.NonSerialized]
	public GameObject goView7Collider;

	/// <summary>
	/// Hidden by baseSerifProgress when the progress value reaches 1, without a null check, so it
	/// has to be assigned before a conversation ends there.
	/// </summary>
	[System.NonSerialized]
	public GameObject goTalkPerson;
	[System.NonSerialized]
	public UISprite uisTalkPerson;


	[System.NonSerialized]
	public GameObject goFace;
	[System.NonSerialized]
	public UISprite uisFace;
	[System.NonSerialized]
	public GameObject goFaceDefalut;
	[System.NonSerialized]
	public UISprite uisFaceDefalut;
	


	[System.NonSerialized]
	public GameObject goEye;
	[System.NonSerialized]
	public string iconSpriteName;
	
	[System.NonSerialized]
	public bool item1GetFlg = false;
	[System.NonSerialized]
	public GameObject item1Obj;
	[System.NonSerialized]
	public GameObject item1IconObj;
		[System.NonSerialized]
		public UISprite uisItem1Icon;
		[System.NonSerialized]
		public GameButtonManager item1IconGbm;
	
	[System.NonSerialized]
	public bool item2GetFlg = false;
	[System.NonSerialized]
	public GameObject item2Obj;
	[System.NonSerialized]
	public GameObject item2IconObj;
		[System.NonSerialized]
		public UISprite uisItem2Icon;
		[System.NonSerialized]
		public GameButtonManager item2IconGbm;
	
	[System.NonSerialized]
	public bool item3GetFlg = false;
	[System.NonSerialized]
	public GameObject item3Obj;
	[System.NonSerialized]
	public GameObject item3IconObj;
		[System.NonSerialized]
		public UISprite uisItem3Icon;
		[System.NonSerialized]
		public GameButtonManager item3IconGbm;
	
	[System.NonSerialized]
	public bool item4GetFlg = false;
	[System.NonSerialized]
	public GameObject item4Obj;
	[System.NonSerialized]
	public GameObject item4IconObj;
		[System.NonSerialized]
		public UISprite uisItem4Icon;
		[System.NonSerialized]
		public GameButtonManager item4IconGbm;
	
	[System.NonSerialized]
	public bool item5GetFlg = false;
	[System.NonSerialized]
	public GameObject item5Obj;
	[System.NonSerialized]
	public GameObject item5IconObj;
		[System.NonSerialized]
		public UISprite uisItem5Icon;
		[System.NonSerialized]
		public GameButtonManager item5IconGbm;
	
	[System.NonSerialized]
	public bool item6GetFlg = false;
	[System.NonSerialized]
	public GameObject item6Obj;
	[System.NonSerialized]
	public GameObject item6IconObj;
		[System.NonSerialized]
		public UISprite uisItem6Icon;
		[System.NonSerialized]
		public GameButtonManager item6IconGbm;

	[System.NonSerialized]
	public bool item7GetFlg = false;
	[System.NonSerialized]
	public GameObject item7Obj;
	[System.NonSerialized]
	public GameObject item7IconObj;
		[System.NonSerialized]
		public UISprite uisItem7Icon;
		[System.NonSerialized]
		public GameButtonManager item7IconGbm;
	
	[System.NonSerialized]
	public bool item8GetFlg = false;
	[System.NonSerialized]
	public GameObject item8Obj;
	[System.NonSerialized]
	public GameObject item8IconObj;
		[System.NonSerialized]
		public UISprite uisItem8Icon;
		[System.NonSerialized]
		public GameButtonManager item8IconGbm;

	/// <summary>
	/// Upper bound for the slot search in itemGetNo. The switch there has cases only for 1 to 6, so
	/// a value above 6 gives no extra slots.
	/// </summary>
	[System.NonSerialized]
	public int iItemGetMax = 6;
	/// <summary>
	/// Selection flags. baseItemChoiceOn keeps at most one of them true, and baseZoomEndClick
	/// clears the one whose item zoom is being closed.
	/// </summary>
	[System.NonSerialized]
	public bool bItem1ChoiceFlg = false;
	[System.NonSerialized]
	public bool bItem2ChoiceFlg = false;
	[System.NonSerialized]
	public bool bItem3ChoiceFlg = false;
	[System.NonSerialized]
	public bool bItem4ChoiceFlg = false;
	[System.NonSerialized]
	public bool bItem5ChoiceFlg = false;
	[System.NonSerialized]
	public bool bItem6ChoiceFlg = false;
	[System.NonSerialized]
	public bool bItem7ChoiceFlg = false;
	[System.NonSerialized]
	public bool bItem8ChoiceFlg = false;

	[System.NonSerialized]
	public Vector3 v3IconScale = new Vector3 (1.0f, 1.0f, 0.0f);
	/// <summary>
	/// Local positions of the six icon slots under goHeaderItemBox, roughly 100 units apart from x
	/// -252 to x 252, all at y 3.5. itemIconPosition picks one by slot number.
	/// </summary>
	[System.NonSerialized]
	public Vector3 v3IconPosition1 = new Vector3 (-252f, 3.5f, 0f);
	[System.NonSerialized]
	public Vector3 v3IconPosition2 = new Vector3 (-152f, 3.5f, 0f);
	[System.NonSerialized]
	public Vector3 v3IconPosition3 = new Vector3 (-50f, 3.5f, 0f);
	[System.NonSerialized]
	public Vector3 v3IconPosition4 = new Vector3 (51f, 3.5f, 0f);
	[System.NonSerialized]
	public Vector3 v3IconPosition5 = new Vector3 (154f, 3.5f, 0f);
	[System.NonSerialized]
	public Vector3 v3IconPosition6 = new Vector3 (252f, 3.5f, 0f);
	/// <summary>
	/// Highlight positions for slots 1 to 6, local to goHeaderItemBox like the icons but with a
	/// different origin: slot 1's highlight is at x 0 while slot 1's icon is at x -252.
	/// </summary>
	[System.NonSerialized]
	public Vector3 v3ChoiceBgPosition1 = new Vector3 (0f, -335f, 0f);
	[System.NonSerialized]
	public Vector3 v3ChoiceBgPosition2 = new Vector3 (101f, -335f, 0f);
	[System.NonSerialized]
	public Vector3 v3ChoiceBgPosition3 = new Vector3 (202f, -335f, 0f);
	[System.NonSerialized]
	public Vector3 v3ChoiceBgPosition4 = new Vector3 (303f, -335f, 0f);
	[System.NonSerialized]
	public Vector3 v3ChoiceBgPosition5 = new Vector3 (404f, -335f, 0f);
	[System.NonSerialized]
	public Vector3 v3ChoiceBgPosition6 = new Vector3 (505f, -335f, 0f);
	
	[System.NonSerialized]
	public GameObject goZmItem7;
	[System.NonSerialized]
	public GameObject goZmItem7Img;
		[System.NonSerialized]
		public UISprite uisZmItem7Img;
		[System.NonSerialized]
		public GameButtonManager gbmZmItem7;
	[System.NonSerialized]
	public GameObject goZmItem8;
	[System.NonSerialized]
	public GameObject goZmItem8Img;
		[System.NonSerialized]
		public UISprite uisZmItem8Img;
		[System.NonSerialized]
		public GameButtonManager gbmZmItem8;
	
	/// <summary>
	/// Inspector objects whose UIAtlas components give each item zoom its image atlas.
	/// baseZoomStartClick reads them with GetComponent on first build, so each one must carry a
	/// UIAtlas.
	/// </summary>
	public GameObject goZmItem1Atlas;
	public GameObject goZmItem2Atlas;
	public GameObject goZmItem3Atlas;
	public GameObject goZmItem4Atlas;
	public GameObject goZmItem5Atlas;
	public GameObject goZmItem6Atlas;
	public GameObject goZmItem7Atlas;
	public GameObject goZmItem8Atlas;
	[System.NonSerialized]
	public GameObject goEscapeArrow;
	[System.NonSerialized]
	public int iHintStartIndex;
	[System.NonSerialized]
	public int iHintMaxPage = 1;

	[System.NonSerialized]
	public TweenPosition TPDoorLeft;
	[System.NonSerialized]
	public TweenPosition TPDoorRight;
	
	[System.NonSerialized]
	public GameObject goNicsPrefab;
	[System.NonSerialized]
	public GameObject goNics;
	[System.NonSerialized]
	public GameObject goNicsEye;
		[System.NonSerialized]
		public UISpriteAnimation uisaNicsEye;
	[System.NonSerialized]
	public GameButtonManager gbmNics;
	[System.NonSerialized]
	public GameObject goNicsHandRight;
	[System.NonSerialized]
	public GameObject goNicsHandLeft;
	
	[System.NonSerialized]
	public GameObject goZmBag;
		[System.NonSerialized]
		public UISprite uisZmBag;
		[System.NonSerialized]
		public GameButtonManager gbmZmBag;
	
	[System.NonSerialized]
	public GameObject goZmPole;
	[System.NonSerialized]
	public GameObject goZmPoleCover;
		[System.NonSerialized]
		public UISprite uisZmPoleCover;
		[System.NonSerialized]
		public GameButtonManager gbmZmPoleCover;

	[System.NonSerialized]
	public GameObject goZmDevilTop;
	[System.NonSerialized]
	public GameObject goZmDevilUnder;
	[System.NonSerialized]
	public GameObject goZmDevilUnderCover;
		[System.NonSerialized]
		public UISprite uisZmDevilUnderCover;
		[System.NonSerialized]
		public GameButtonManager gbmZmDevilUnder;
	[System.NonSerialized]
	public GameObject goZmQueenTop;
	[System.NonSerialized]
	public GameObject goZmQueenUnder;
	[System.NonSerialized]
	public GameObject goZmQueenUnderCover;
		[System.NonSerialized]
		public UISprite uisZmQueenUnderCover;
		[System.NonSerialized]
		public GameButtonManager gbmZmQueenUnder;
	[System.NonSerialized]
	public GameObject goZmAngelTop;
	[System.NonSerialized]
	public GameObject goZmAngelUnder;
	[System.NonSerialized]
	public GameObject goZmAngelUnderCover;
		[System.NonSerialized]
		public UISprite uisZmAngelUnderCover;
		[System.NonSerialized]
		public GameButtonManager gbmZmAngelUnder;
	
	[System.NonSerialized]
	public GameObject goZmThrone;
	[System.NonSerialized]
	public GameObject goZmPoleLeft;
	[System.NonSerialized]
	public GameObject goZmPoleRight;

	[System.NonSerialized]
	public GameObject goCrystalAquaBlueView6Door;
	[System.NonSerialized]
	public GameObject goCrystalBlackView6Door;
	[System.NonSerialized]
	public GameObject goCrystalBlueView6Door;
	[System.NonSerialized]
	public GameObject goCrystalGreenView6Door;
	[System.NonSerialized]
	public GameObject goCrystalOrangeView6Door;
	[System.NonSerialized]
	public GameObject goCrystalPinkView6Door;
	[System.NonSerialized]
	public GameObject goCrystalPurpleView6Door;
	[System.NonSerialized]
	public GameObject goCrystalRainbowView6Door;
	[System.NonSerialized]
	public GameObject goCrystalRedView6Door;
	[System.NonSerialized]
	public GameObject goCrystalYellowView6Door;
	[System.NonSerialized]
	public GameObject goZmCrystal;
	
	[System.NonSerialized]
	public GameObject goZmLake;
	
	[System.NonSerialized]
	public GameObject goZmPanelNUmber;
	[System.NonSerialized]
	public GameObject goZmPanelImg;
		[System.NonSerialized]
		public GameButtonManager gbmSafe;
		[System.NonSerialized]
		public UISprite uisPanel;
	[System.NonSerialized]
	public bool safeDoorOpenFlg = false;
	
	[System.NonSerialized]
	public GameObject goZmItem1;
	[System.NonSerialized]
	public GameObject goZmItem2;
	[System.NonSerialized]
	public GameObject goZmItem3;
	[System.NonSerialized]
	public GameObject goZmItem4;
	[System.NonSerialized]
	public GameObject goZmItem5;
	[System.NonSerialized]
	public GameObject goZmItem6;
		[System.NonSerialized]
		public GameButtonManager gbmZmItem1;
		[System.NonSerialized]
		public GameButtonManager gbmZmItem2;
		[System.NonSerialized]
		public GameButtonManager gbmZmItem3;
		[System.NonSerialized]
		public GameButtonManager gbmZmItem4;
		[System.NonSerialized]
		public GameButtonManager gbmZmItem5;
		[System.NonSerialized]
		public GameButtonManager gbmZmItem6;
	[System.NonSerialized]
	public GameObject goZmItem1Img;
		[System.NonSerialized]
		public UISprite uisZmItem1Img;
	[System.NonSerialized]
	public GameObject goZmItem2Img;
		[System.NonSerialized]
		public UISprite uisZmItem2Img;
	[System.NonSerialized]
	public GameObject goZmItem3Img;
		[System.NonSerialized]
		public UISprite uisZmItem3Img;
	[System.NonSerialized]
	public GameObject goZmItem4Img;
		[System.NonSerialized]
		public UISprite uisZmItem4Img;
	[System.NonSerialized]
	public GameObject goZmItem5Img;
		[System.NonSerialized]
		public UISprite uisZmItem5Img;
	[System.NonSerialized]
	public GameObject goZmItem6Img;
		[System.NonSerialized]
		public UISprite uisZmItem6Img;
		
	public GameObject goZmItemAtlas;
	public GameObject goHintAtlas;
	
	[System.NonSerialized]
	public GameObject goLeftLock;
	[System.NonSerialized]
	public GameObject goZmLeftLock;
	/// <summary>
	/// Current digit of each left dial, from 0 to 9, starting at 0. baseInputLockLeftPanel advances
	/// them and mirrors each one into the matching ImgNum sprite; closing the lock zoom does not
	/// reset them.
	/// </summary>
	[System.NonSerialized]
	public int iLockNumberLeft1;
	[System.NonSerialized]
	public int iLockNumberLeft2;
	[System.NonSerialized]
	public int iLockNumberLeft3;
	[System.NonSerialized]
	public int iLockNumberLeft4;
	[System.NonSerialized]
	public GameObject goZmLockNumLeft1;
	[System.NonSerialized]
	public GameObject goZmLockNumLeft2;
	[System.NonSerialized]
	public GameObject goZmLockNumLeft3;
	[System.NonSerialized]
	public GameObject goZmLockNumLeft4;
		[System.NonSerialized]
		public UISprite uisZmLockNumLeft1;
		[System.NonSerialized]
		public UISprite uisZmLockNumLeft2;
		[System.NonSerialized]
		public UISprite uisZmLockNumLeft3;
		[System.NonSerialized]
		public UISprite uisZmLockNumLeft4;
	
	[System.NonSerialized]
	public GameObject goRightLock;
	[System.NonSerialized]
	public GameObject goZmRightLock;
	[System.NonSerialized]
	public int iLockNumberRight1;
	[System.NonSerialized]
	public int iLockNumberRight2;
	[System.NonSerialized]
	public int iLockNumberRight3;
	[System.NonSerialized]
	public int iLockNumberRight4;
	[System.NonSerialized]
	public GameObject goZmLockNumRight1;
	[System.NonSerialized]
	public GameObject goZmLockNumRight2;
	[System.NonSerialized]
	public GameObject goZmLockNumRight3;
	[System.NonSerialized]
	public GameObject goZmLockNumRight4;
		[System.NonSerialized]
		public UISprite uisZmLockNumRight1;
		[System.NonSerialized]
		public UISprite uisZmLockNumRight2;
		[System.NonSerialized]
		public UISprite uisZmLockNumRight3;
		[System.NonSerialized]
		public UISprite uisZmLockNumRight4;

	//スタート画面

	[System.NonSerialized]
	public GameObject goStageStart;
	[System.NonSerialized]
	public GameObject goStageStartTitle;
	[System.NonSerialized]
	public UISprite uisStageStart;
	[System.NonSerialized]
	public GameObject goStageStartLoad;
	
	//最終のみ
	[System.NonSerialized]
	public GameObject goSnowCrystal;
	/// <summary>
	/// Inspector prefab that useCrystal instantiates into the view panel; that copy stays in place
	/// until stageClear destroys it.
	/// </summary>
	public GameObject goSnowCrystalPrefab;
	
	
	[System.NonSerialized]
	public GameObject goZmParticle;
	[System.NonSerialized]
	public GameObject goKira;
	
	/// <summary>
	/// Seconds the eye timer must exceed before Update starts another blink cycle.
	/// </summary>
	protected float fClearBlinkTime = 0.6f;
	
	//ヘルプ関連
	private GameObject HelpPanel;
	/// <summary>
	/// HelpPanel holds the loaded prefab and resHelpPanel the live instance. closeHelp destroys the
	/// instance and clears resHelpPanel.
	/// </summary>
	private GameObject resHelpPanel;
	private GameObject UIPanel;
	/// <summary>
	/// Counts showHelp calls since the last closeHelp: a count of 1 builds the first page, and 2 or
	/// more shows the second page.
	/// </summary>
	private int itapCnt = 0;

	/// <summary>
	/// Drives the character's blink. Nothing happens on stage 1 or after view1CommonObjDestroy,
	/// because goNicsEye is then empty or its object has been destroyed, which Unity's null check
	/// treats as false.
	/// </summary>
	void Update(){
		if (goNicsEye) {
			fBlinkTime += Time.deltaTime;

				// ある時間を超えたら…
			if (fClearBlinkTime < fBlinkTime) {
				// A coroutine runs up to its first yield inside StartCoroutine, so WaitForIt has
				// already set fBlinkTime to 0 when this call returns, and the next frame does not
				// start a second cycle at once. Because the timer keeps running during the 6 to 10
				// second wait, further cycles can start before earlier ones end.
				StartCoroutine ("WaitForIt",uisaNicsEye);
			}
		}
	}

	/// <summary>
	/// Blink cycle. The timer is cleared, and the eye animation is stopped and rewound for a random
	/// 6 to 10 seconds before it is enabled again. The target is checked again after the wait
	/// because it may have been destroyed in the meantime.
	/// </summary>
	IEnumerator WaitForIt( UISpriteAnimation uisaTarget ) {
		if (!uisaTarget) {
			yield break;
		}
		fBlinkTime = 0;
		uisaTarget.enabled = false;
		uisaTarget.Reset();
		yield return new WaitForSeconds (Random.Range (6.0f, 10.0f));
		if (!uisaTarget) {
			yield break;
		}
		uisaTarget.enabled = true;
	}

	
	/// <summary>
	/// Each lookup is skipped when its parent is missing. FindChild returns null when the named
	/// child is absent, and .gameObject then throws, so the View1, Bg and footer button names must
	/// match the scene exactly.
	/// </summary>
	void Awake () {
		if (goUIPanel) {
			goPanelView1 = goUIPanel.transform.FindChild ("View1").gameObject;
		}
		
		if (goPanelView1) {
			goBg = goPanelView1.transform.FindChild ("Bg").gameObject;
			uiaBg = goBg.GetComponent<UIAtlas> ();
			gbmBg = goBg.GetComponent<GameButtonManager> ();
			bcBg = goBg.GetComponent<BoxCollider> ();
		}
		
		if (goFooter) {
			goFooterBtnLeft = goFooter.transform.FindChild ("FooterBtnLeft").gameObject;
			goFooterBtnRight = goFooter.transform.FindChild ("FooterBtnRight").gameObject;
		}
		
		// Every stage starts on view 1; baseStart sets the same value again.
		panelViewNumber = 1;

		// Pixel sizes are read once here, so a later change of resolution does not move the
		// rectangle.
		Width = Screen.width / 2;
		Height = Screen.height;
		// A 1x1 text field placed at y equal to the screen height, which is the bottom edge of the
		// screen.
		rectTextField = new Rect (0,Height,1,1);
	}
	/// <summary>
	/// Draws the field on every GUI event. GUI.TextField returns the edited text, and that value is
	/// discarded here, so the field always shows an empty string.
	/// </summary>
	void OnGUI()
	{
		GUI.TextField (rectTextField, "");
	}

	private int Width;
	private int Height;
	private	Rect rectTextField;

	public void baseAwake(){
	}
	
	/// <summary>
	/// Setup that has to run before the talk, zoom, help and footer handlers. It caches the
	/// TalkingFrameManager on this GameObject, the footer and header sprites and buttons, and, from
	/// stage 2 on, the character already placed under View1.
	/// </summary>
	public void baseStart () {


		// GetComponent returns null when this GameObject has no TalkingFrameManager, and every
		// talk-based handler here then fails on its first call.
		GCtalkingframemanager = GetComponent<TalkingFrameManager>();
		
		AudioMng.instance.playBGM ("asGame");

		panelViewNumber = 1;
		
		if (goPlace) {
			uisPlace = (UISprite)goPlace.GetComponent("UISprite");
		}
		
		uisFooterBtnLeftImg = (UISprite)goFooterBtnLeft.GetComponent("UISprite");
		uisFooterBtnRightImg = (UISprite)goFooterBtnRight.GetComponent("UISprite");
		gbmFooterBtnLeft = (GameButtonManager)goFooterBtnLeft.GetComponent("GameButtonManager");
		gbmFooterBtnRight = (GameButtonManager)goFooterBtnRight.GetComponent("GameButtonManager");
		bcFooterBtnLeft = goFooterBtnLeft.GetComponent<BoxCollider> ();
		bcFooterBtnRight = goFooterBtnRight.GetComponent<BoxCollider> ();

		// Defaults to 0 when no clear has been saved yet.
		clearFlg = PlayerPrefs.GetInt("ClearFlg",0);
	

		
		// The character and its blinking eyes exist only from stage 2 on. Stage 1 leaves goNicsEye
		// empty, so Update never starts a blink there.
		if (GameinfoScript.challengeStageNum > 1) {
			// Here the character is found as an existing child of View1, and gbmNics is taken from
			// it. When view 1 is entered again, baseFooterViewChangeClick instantiates a new copy
			// instead and refreshes only the eye references.
			goNics = goPanelView1.transform.FindChild ("Nics").gameObject;
			goNicsEye = goNics.transform.FindChild ("SnowManEyes").gameObject;
			uisaNicsEye = (UISpriteAnimation)goNicsEye.GetComponent ("UISpriteAnimation");
			gbmNics = (GameButtonManager)goNics.GetComponent ("GameButtonManager");
		}





		// These header lookups have no null checks, so goUIPanel must contain Header with Help,
		// Hint and Home children. The zoom methods tint their sprites.
		goHeader = goUIPanel.transform.FindChild ("Header").gameObject;
		
		goHeaderHelpButton = goHeader.transform.FindChild ("Help").gameObject;
		uisHeaderHelpButton = (UISprite)goHeaderHelpButton.GetComponent("UISprite");
		
		goHeaderHintButton = goHeader.transform.FindChild ("Hint").gameObject;
		uisHeaderHintButton = (UISprite)goHeaderHintButton.GetComponent("UISprite");
	
		goHeaderHomeButton = goHeader.transform.FindChild ("Home").gameObject;
		uisHeaderHomeButton = (UISprite)goHeaderHomeButton.GetComponent("UISprite");
		
		AdsManager.Instance.ImobileIconVIewSetting (false, 0);

		
	}

	public void baseUpdate () {
		
	}
	
	/// <summary>
	/// The fields are cleared so they no longer keep the destroyed intro reachable; the unload then
	/// frees assets that only the intro used, and the game BGM is requested again.
	/// </summary>
	public void stageStartDel(){
		Destroy(goStageStart);
		goStageStart = null;
		goStageStartLoad = null;
		Resources.UnloadUnusedAssets();
		AudioMng.instance.playBGM ("asGame");
	}
	
	
	
	//1の共通
	public void view1CommonObjDestroy(){
		// Destroy is deferred until after the current update, so the field is set to null at once;
		// a test of the field later in the same frame then sees null and the object can be created
		// again. Destroying goNics also removes its child eye, so goNicsEye then compares as null
		// and Update stops blinking.
		if (goNics) {
			Destroy (goNics);
			goNics = null;
		}
		if (goBag) {
			Destroy (goBag);
			goBag = null;
		}
		if (goDoor) {
			Destroy (goDoor);
			goDoor = null;
		}
	}
	//2の共通
	public void view2CommonObjDestroy(){
		// View 2's pole and window colliders. Each field is checked first, so calling this when
		// view 2 was never entered does nothing.
		if (goPoleCollider) {
			Destroy (goPoleCollider);
			goPoleCollider = null;
		}
		if (goWindowColliderLeftCollider) {
			Destroy (goWindowColliderLeftCollider);
			goWindowColliderLeftCollider = null;
		}
		if (goWindowColliderRight) {
			Destroy (goWindowColliderRight);
			goWindowColliderRight = null;
		}
	}
	
	//3の共通
	public void view3CommonObjDestroy(){
		// View 3's six colliders, a top and an under collider for each of the three figures,
		// removed with the same check-and-clear pattern.
		if (goAngelColliderTop) {
			Destroy (goAngelColliderTop);
			goAngelColliderTop = null;
		}
		if (goAngelColliderUnder) {
			Destroy (goAngelColliderUnder);
			goAngelColliderUnder = null;
		}
		if (goDevilColliderTop) {
			Destroy (goDevilColliderTop);
			goDevilColliderTop = null;
		}
		if (goDevilColliderUnder) {
			Destroy (goDevilColliderUnder);
			goDevilColliderUnder = null;
		}
		if (goQueenColliderTop) {
			Destroy (goQueenColliderTop);
			goQueenColliderTop = null;
		}
		if (goQueenColliderUnder) {
			Destroy (goQueenColliderUnder);
			goQueenColliderUnder = null;
		}
	}
	
	//4の共通
	public void view4CommonObjDestroy(){
		// View 4's throne and pole colliders. bcPoleLeftCollider and bcPoleRightCollider point
		// into these objects; they are not cleared here, but after the destroy Unity's null check
		// reports them as missing.
		if (goThroneCollider) {
			Destroy (goThroneCollider);
			goThroneCollider = null;
		}
		if (goPoleLeftCollider) {
			Destroy (goPoleLeftCollider);
			goPoleLeftCollider = null;
		}
		if (goPoleRightCollider) {
			Destroy (goPoleRightCollider);
			goPoleRightCollider = null;
		}
	}
	
	//5の共通
	public void view5CommonObjDestroy(){
		// View 5 has a single collider.
		if (goTerraceCollider) {
			Destroy (goTerraceCollider);
			goTerraceCollider = null;
		}
	}
	
	//6の共通
	public void view6CommonObjDestroy(){
		// Destroying the curtain also removes the components held in uisaCurtain and uisCurtain.
		// The door crystals are separate objects and are handled by destroyCrystalOnView6Door.
		if (goCurtain) {
			Destroy (goCurtain);
			goCurtain = null;
		}
		if (goCurtainRightCollider) {
			Destroy (goCurtainRightCollider);
			goCurtainRightCollider = null;
		}
		if (goDoorView6) {
			Destroy (goDoorView6);
			goDoorView6 = null;
		}
	}
	
	//7の共通
	public void view7CommonObjDestroy(){
		// View 7's crystal, lake and view colliders.
		if (goCrystalCollider) {
			Destroy (goCrystalCollider);
			goCrystalCollider = null;
		}
		if (goLakeCollider) {
			Destroy (goLakeCollider);
			goLakeCollider = null;
		}
		if (goView7Collider) {
			Destroy (goView7Collider);
			goView7Collider = null;
		}
	}
	
	//共通
	public void baseFooterViewChangeClick  (int paramViewNumber) {
		// Steps in order: record the view, point the arrows at its neighbours, set the title
		// sprite, build the new view's prefabs under goPanelView1, choose the background atlas and
		// hide the zoom panel. Apart from the door crystals in views 5 and 7, this method does not
		// remove the previous view's objects.
		AudioMng.instance.playSE ("asWalkSE");

		panelViewNumber = paramViewNumber;

		// Footer arrows wrap around the ring of views. With iViewNum at 7, view 1's left arrow
		// targets 7, and view 7's right arrow targets 1.
		gbmFooterBtnRight.intArgument = panelViewNumber + 1;
		gbmFooterBtnLeft.intArgument = panelViewNumber - 1;

		if (panelViewNumber == 1) {


			gbmFooterBtnLeft.intArgument = iViewNum;
		} else if (panelViewNumber == iViewNum) {
			gbmFooterBtnRight.intArgument = 1;
		}




		// Title sprite per view; for example, view 3 shows common_header_title3. Any number,
		// including one with no branch below, is appended as given.
		uisPlace.spriteName = "common_header_title" + paramViewNumber;
		
		// Cleared so that, for view 8 or a number with no branch, the field does not keep the
		// previous view's prefab.
		goLoadPrefab = null;
		
		// Each view number loads its own collider prefabs under goPanelView1. The matching
		// viewNCommonObjDestroy removes them again.
		if (paramViewNumber == 1) {
			//prefab呼び出し
			if (GameinfoScript.challengeStageNum != 1) {
				// Stage 1 has no character, the same rule baseStart uses. This branch sets only
				// the eye references; gbmNics keeps whatever baseStart found.
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View1/Nics", typeof(GameObject));
				goNics = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goNics, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));

				goNicsEye = goNics.transform.FindChild ("SnowManEyes").gameObject;
				uisaNicsEye = (UISpriteAnimation)goNicsEye.GetComponent ("UISpriteAnimation");
			}

			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View1/Bag", typeof(GameObject));
			goBag = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goBag, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View1/Door", typeof(GameObject));
			goDoor = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goDoor, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			// Only view 1 keeps the background collider enabled; every other view turns it off.
			uiaBgPrefab = uiaBgView1;
			bcBg.enabled = true;
		}else if(paramViewNumber == 2){
			// Only the argument numbers of the arrows were set above. Their function names stay as
			// they are, except that view 2 resets the left one and views 5 and 7 reset the right
			// one; setFotterButton rewrites both names for every view.
			gbmFooterBtnLeft.functionName = "footerViewChangeClick";
			
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View2/PoleCollider", typeof(GameObject));
			goPoleCollider = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goPoleCollider, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View2/WindowColliderLeft", typeof(GameObject));
			goWindowColliderLeftCollider = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goWindowColliderLeftCollider, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View2/WindowColliderRight", typeof(GameObject));
			goWindowColliderRight = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goWindowColliderRight, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			uiaBgPrefab = uiaBgView2;
			bcBg.enabled = false;
		}else if(paramViewNumber == 3){
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View3/AngelColliderTop", typeof(GameObject));
			goAngelColliderTop = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goAngelColliderTop, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View3/AngelColliderUnder", typeof(GameObject));
			goAngelColliderUnder = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goAngelColliderUnder, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View3/DevilColliderTop", typeof(GameObject));
			goDevilColliderTop = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goDevilColliderTop, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View3/DevilColliderUnder", typeof(GameObject));
			goDevilColliderUnder = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goDevilColliderUnder, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View3/QueenColliderTop", typeof(GameObject));
			goQueenColliderTop = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goQueenColliderTop, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View3/QueenColliderUnder", typeof(GameObject));
			goQueenColliderUnder = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goQueenColliderUnder, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			uiaBgPrefab = uiaBgView3;
			bcBg.enabled = false;
		}else if(paramViewNumber == 4){
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View4/ThroneCollider", typeof(GameObject));
			goThroneCollider = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goThroneCollider, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View4/PoleLeftCollider", typeof(GameObject));
			goPoleLeftCollider = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goPoleLeftCollider, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			bcPoleLeftCollider = (BoxCollider)goPoleLeftCollider.GetComponent ("BoxCollider");

			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View4/PoleRightCollider", typeof(GameObject));
			goPoleRightCollider = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goPoleRightCollider, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			bcPoleRightCollider = (BoxCollider)goPoleRightCollider.GetComponent ("BoxCollider");

			uiaBgPrefab = uiaBgView4;
			bcBg.enabled = false;
		}else if(paramViewNumber == 5){
			// Views 5 and 7 are the neighbours of view 6, so leaving view 6 in either direction
			// removes its door crystals. setCrystalOnView6Door then adds them again on each
			// return.
			destroyCrystalOnView6Door();

			gbmFooterBtnRight.functionName = "footerViewChangeClick";

			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View5/TerraceCollider", typeof(GameObject));
			goTerraceCollider = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goTerraceCollider, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			uiaBgPrefab = uiaBgView5;
			bcBg.enabled = false;
		}else if(paramViewNumber == 6){
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View6/Curtain", typeof(GameObject));
			goCurtain = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goCurtain, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			// The curtain's animation and sprite are cached right after creation; both belong to
			// the new instance and go with it in view6CommonObjDestroy.
			uisaCurtain = (UISpriteAnimation)goCurtain.GetComponent("UISpriteAnimation");
			uisCurtain = (UISprite)goCurtain.GetComponent("UISprite");
			
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View6/CurtainRightCollider", typeof(GameObject));
			goCurtainRightCollider = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goCurtainRightCollider, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View6/Door", typeof(GameObject));
			goDoorView6 = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goDoorView6, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			// The crystals are created after the door so they are added later under the same
			// parent.
			setCrystalOnView6Door();
			
			uiaBgPrefab = uiaBgView6;
			bcBg.enabled = false;
		}else if(paramViewNumber == 7){
			destroyCrystalOnView6Door();
			gbmFooterBtnRight.functionName = "footerViewChangeClick";
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View7/CrystalCollider", typeof(GameObject));
			goCrystalCollider = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goCrystalCollider, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View7/LakeCollider", typeof(GameObject));
			goLakeCollider = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goLakeCollider, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View7/View7Collider", typeof(GameObject));
			goView7Collider = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goView7Collider, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
			
			uiaBgPrefab = uiaBgView7;
			bcBg.enabled = false;
		}else if(paramViewNumber == 8){
			// View 8 builds no objects and only switches the background. Right after this chain,
			// uiaBg.replacement is set, which in NGUI makes every sprite using uiaBg draw from the
			// chosen atlas. For a number with no branch, uiaBgPrefab keeps the previous view's
			// atlas and the background stays the same.
			uiaBgPrefab = uiaBgView8;
			bcBg.enabled = false;
		}
		//背景
		uiaBg.replacement = uiaBgPrefab;

		//zoom削除
		goPanelZoom.gameObject.SetActive(false);
	}
	
	//クリスタル共通
	public void destroyCrystalOnView6Door(){
		// Removes the eight crystals that setCrystalOnView6Door can create.
		// goCrystalAquaBlueView6Door is not among them; stageClear destroys it together with the
		// others. Each field is cleared so the next setCrystalOnView6Door fills fresh ones.
		if (goCrystalBlueView6Door) {
			Destroy (goCrystalBlueView6Door);
			goCrystalBlueView6Door = null;
		}
		if (goCrystalOrangeView6Door) {
			Destroy (goCrystalOrangeView6Door);
			goCrystalOrangeView6Door = null;
		}
		if (goCrystalPinkView6Door) {
			Destroy (goCrystalPinkView6Door);
			goCrystalPinkView6Door = null;
		}
		if (goCrystalGreenView6Door) {
			Destroy (goCrystalGreenView6Door);
			goCrystalGreenView6Door = null;
		}
		if (goCrystalRedView6Door) {
			Destroy (goCrystalRedView6Door);
			goCrystalRedView6Door = null;
		}
		if (goCrystalPurpleView6Door) {
			Destroy (goCrystalPurpleView6Door);
			goCrystalPurpleView6Door = null;
		}
		if (goCrystalYellowView6Door) {
			Destroy (goCrystalYellowView6Door);
			goCrystalYellowView6Door = null;
		}
		if (goCrystalBlackView6Door) {
			Destroy (goCrystalBlackView6Door);
			goCrystalBlackView6Door = null;
		}
	}
	
	/// <summary>
	/// Crystals accumulate by stage. Stage N shows every crystal whose threshold is at most N, so
	/// stage 5 shows blue, orange and pink, and stage 10 shows all eight.
	/// </summary>
	public void setCrystalOnView6Door(){
		//水色は1なので初めから
		//青色
		if(GameinfoScript.challengeStageNum >= 3){
			// Each call creates new instances, so destroyCrystalOnView6Door has to run between two
			// calls; otherwise the fields are overwritten and the earlier crystals stay in the
			// scene with no reference. Example: stage 3 creates only the blue crystal.
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View6/SnowCrystalBlue", typeof(GameObject));
			goCrystalBlueView6Door = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goCrystalBlueView6Door, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
		}
		
		//オレンジ
		if(GameinfoScript.challengeStageNum >= 4){
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View6/SnowCrystalOrange", typeof(GameObject));
			goCrystalOrangeView6Door = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goCrystalOrangeView6Door, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
		}

		//ピンク
		if(GameinfoScript.challengeStageNum >= 5){
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View6/SnowCrystalPink", typeof(GameObject));
			goCrystalPinkView6Door = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goCrystalPinkView6Door, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
		}

		//緑
		if(GameinfoScript.challengeStageNum >= 6){
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View6/SnowCrystalGreen", typeof(GameObject));
			goCrystalGreenView6Door = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goCrystalGreenView6Door, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
		}
		
		//赤
		if(GameinfoScript.challengeStageNum >= 7){
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View6/SnowCrystalRed", typeof(GameObject));
			goCrystalRedView6Door = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goCrystalRedView6Door, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
		}
		
		//紫
		if(GameinfoScript.challengeStageNum >= 8){
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View6/SnowCrystalPurple", typeof(GameObject));
			goCrystalPurpleView6Door = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goCrystalPurpleView6Door, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
		}
		
		//黄色
		if(GameinfoScript.challengeStageNum >= 9){
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View6/SnowCrystalYellow", typeof(GameObject));
			goCrystalYellowView6Door = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goCrystalYellowView6Door, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
		}
		
		//黒
		if(GameinfoScript.challengeStageNum >= 10){
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/View6/SnowCrystalBlack", typeof(GameObject));
			goCrystalBlackView6Door = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goCrystalBlackView6Door, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
		}
	}
	
	//ステージクリア呼び出し
	public IEnumerator stageClear (int exclusionNo) {
		// Runs only through StartCoroutine. This first step removes the objects of views 1 to 5
		// and 7; view 6 and the door crystals stay until the screen is white.
		view1CommonObjDestroy();
		view2CommonObjDestroy();
		view3CommonObjDestroy();
		view4CommonObjDestroy();
		view5CommonObjDestroy();
		view7CommonObjDestroy();
		
		// The object zooms and both zoom backgrounds are destroyed here; the item zooms and the
		// two lock zooms are not in this list.
		if (goZmBag) {
			Destroy (goZmBag);
			goZmBag = null;
		}
		
		if (goZmPole) {
			Destroy (goZmPole);
			goZmPole = null;
		}
		if (goZmPoleCover) {
			Destroy (goZmPoleCover);
			goZmPoleCover = null;
		}
		if (goZmDevilTop) {
			Destroy (goZmDevilTop);
			goZmDevilTop = null;
		}
		if (goZmDevilUnder) {
			Destroy (goZmDevilUnder);
			goZmDevilUnder = null;
		}
		if (goZmDevilUnderCover) {
			Destroy (goZmDevilUnderCover);
			goZmDevilUnderCover = null;
		}
		if (goZmQueenTop) {
			Destroy (goZmQueenTop);
			goZmQueenTop = null;
		}
		if (goZmQueenUnder) {
			Destroy (goZmQueenUnder);
			goZmQueenUnder = null;
		}
		if (goZmQueenUnderCover) {
			Destroy (goZmQueenUnderCover);
			goZmQueenUnderCover = null;
		}
		if (goZmAngelTop) {
			Destroy (goZmAngelTop);
			goZmAngelTop = null;
		}
		if (goZmAngelUnder) {
			Destroy (goZmAngelUnder);
			goZmAngelUnder = null;
		}
		if (goZmAngelUnderCover) {
			Destroy (goZmAngelUnderCover);
			goZmAngelUnderCover = null;
		}
		
		if (goZmThrone) {
			Destroy (goZmThrone);
			goZmThrone = null;
		}
		if (goZmPoleLeft) {
			Destroy (goZmPoleLeft);
			goZmPoleLeft = null;
		}
		if (goZmPoleRight) {
			Destroy (goZmPoleRight);
			goZmPoleRight = null;
		}
		if (goZmCrystal) {
			Destroy (goZmCrystal);
			goZmCrystal = null;
		}
		if (goZmLake) {
			Destroy (goZmLake);
			goZmLake = null;
		}
		
		if (goZoomBgItem) {
			Destroy (goZoomBgItem);
			goZoomBgItem = null;
		}
		if (goZoomBg) {
			Destroy (goZoomBg);
			goZoomBg = null;
		}
		
		
		// Order of the clear sequence: remove view and zoom objects, wait 0.7 seconds, fade white
		// in over 0.7 seconds, wait 1 second, remove the crystals and view 6 objects, unload, then
		// save and load the next scene.
		float fShineTime = 0.7f;
		yield return new WaitForSeconds( fShineTime );
		
		// The white cover is reused if the crystal effect left one behind, so only one exists.
		if (!goWhite) {
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/White", typeof(GameObject));
			goWhite = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goWhite, goUIPanel, new Vector3(0.0f, 0.0f, 0.0f));
		}
		// NGUI's TweenAlpha.Begin fades goWhite from its current alpha to 1 over 0.7 seconds. The
		// 1 second wait below lets the fade finish before the objects behind the cover are
		// removed.
		TweenAlpha.Begin (goWhite, fShineTime, 1.0f);
		
		yield return new WaitForSeconds( 1.0f );
		
		// The crystal objects are destroyed without null checks, and all their fields are cleared
		// afterwards.
		Destroy (goSnowCrystal);
		
		Destroy (goCrystalAquaBlueView6Door);
		Destroy (goCrystalBlackView6Door);
		Destroy (goCrystalBlueView6Door);
		Destroy (goCrystalGreenView6Door);
		Destroy (goCrystalOrangeView6Door);
		Destroy (goCrystalPinkView6Door);
		Destroy (goCrystalPurpleView6Door);
		Destroy (goCrystalRedView6Door);
		Destroy (goCrystalYellowView6Door);
		goCrystalAquaBlueView6Door = null;
		goSnowCrystal = null;
		goCrystalBlackView6Door = null;
		goCrystalBlueView6Door = null;
		goCrystalGreenView6Door = null;
		goCrystalOrangeView6Door = null;
		goCrystalPinkView6Door = null;
		goCrystalPurpleView6Door = null;
		goCrystalRedView6Door = null;
		goCrystalYellowView6Door = null;
		
		// View 6 objects are removed only after the white cover is opaque.
		view6CommonObjDestroy();
		
		// Frees the assets of the destroyed views before the save and the scene change.
		Resources.UnloadUnusedAssets();

		int tmpClearStage = GameinfoScript.getClearStage();
		int tmpChallengeStage = GameinfoScript.challengeStageNum;

		// Saves the stage just played only when it is at least the recorded best, so replaying an
		// earlier stage never lowers progress. Example: best 5, playing 3 leaves 5; best 5,
		// playing 6 saves 6.
		if (tmpClearStage <= GameinfoScript.challengeStageNum) {
			GameinfoScript.setClearStage(GameinfoScript.challengeStageNum);
			tmpClearStage = GameinfoScript.getClearStage();
		}
		// The stage number is raised before the scene load, so the next scene already sees the
		// following stage. The branch below tests the pre-increment copy instead.
		GameinfoScript.challengeStageNum++;

		// Clearing stage 10 or above goes to the opening scene with the true-end flag set. Every
		// other stage goes to the clear scene.
		if (tmpChallengeStage >= 10) {
			GameinfoScript.bTrueEndFlg = true;
			// Both scene names must be in the build's scene list for LoadLevel to find them.
			Application.LoadLevel("OpenningScene");
		} else {
			Application.LoadLevel("ClearScene");
		}
		yield return new WaitForSeconds( 0.7f );
		
		
		Destroy (goWhite);
		goWhite = null;
	
	}
	
	
	//ドアオープン関連
	public void baseDoorClick () {
		// Locked main door: plays the lock sound and talk 0 of the Common set.
		AudioMng.instance.playSE ("asDoorLockSE");
		GCtalkingframemanager.StartTalkingSolo (0, "Common");
	}
	
	/// <summary>
	/// Assigning transform.parent keeps the world transform, so scale and position are set again
	/// afterwards in the parent's local space. Without this the object would keep its prefab-space
	/// scale under the panel.
	/// </summary>
	public void ajustInstantiateObj (GameObject ajustObj, GameObject parentObj, Vector3 pos) {
		ajustObj.transform.parent = parentObj.transform;
		ajustObj.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		ajustObj.transform.localPosition = pos;
	}
	
	public void callSerifFotter () {
		
		// Builds the dialogue footer once and afterwards only reactivates it. On first build its
		// button is pointed at showHelp; on reuse the button keeps whatever function name it had,
		// so callers set their own right after, as baseZoomStartClick does.
		if (!goSerifFotter) {
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/FooterSerif", typeof(GameObject));
			goSerifFotter = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goSerifFotter, goUIPanel, new Vector3(0.0f, 0.0f, 0.0f));
			
			goSerifFotterBtn = goSerifFotter.transform.FindChild ("FooterBtn").gameObject;
			gbmSerifFotter = (GameButtonManager)goSerifFotterBtn.GetComponent ("GameButtonManager");
			gbmSerifFotter.functionName = "showHelp";
			
			goDummyCollider = goSerifFotter.transform.FindChild ("dummyCollider").gameObject;
		} else {
			goSerifFotter.SetActive (true);
		}
	}
	
	//ズーム呼び出し
	public void baseZoomStartClick (string zoomType, int itemNo) {
		// Flow: play the sound, set bZoomFlg, raise the object background's depth if one exists,
		// dim the header, build or reactivate the zoom object for zoomType with its background,
		// then turn both footer arrows into cancel buttons and show the zoom panel. An unknown
		// zoomType still dims the header, changes the arrows and shows the panel, with no object
		// in it.
		AudioMng.instance.playSE ("asZoomSE");

		bZoomFlg = true;
		
		// Depth 500 raises the zoom background above the view's own widgets.
		if (uisZoomBg) {
			uisZoomBg.depth = 500;
		}
		
		// The header buttons are dimmed while zoomed. baseZoomEndClick restores full white.
		uisHeaderHomeButton.color = new Color (0.4f, 0.3f, 0.3f, 1.0f);
		uisHeaderHelpButton.color = new Color (0.4f, 0.3f, 0.3f, 1.0f);
		uisHeaderHintButton.color = new Color (0.4f, 0.3f, 0.3f, 1.0f);
		switch (zoomType) {
		case "Item1":
			callSerifFotter ();
			// For item zooms the dialogue footer's button also closes the zoom, with the same type
			// and item number as the arrows.
			gbmSerifFotter.functionName = "zoomEndClick";
			gbmSerifFotter.strArgument = zoomType;
			gbmSerifFotter.intArgument = itemNo;
			
			if (!goZmItem1) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ZmItem1", typeof(GameObject));
				goZmItem1 = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmItem1, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
				
				gbmZmItem1 = (GameButtonManager)goZmItem1.GetComponent ("GameButtonManager");
				uisZmItem1Img = (UISprite)goZmItem1.GetComponent ("UISprite");
				gbmZmItem1.strArgument = "Item1";
				// goZmItem1Atlas must carry a UIAtlas; otherwise the cast gives null and the zoom
				// sprite is left with no atlas.
				newAtlas1 = (UIAtlas)goZmItem1Atlas.GetComponent ("UIAtlas");
				uisZmItem1Img.atlas = newAtlas1;
			} else {
				goZmItem1.gameObject.SetActive (true);
			}
			
			// Item zooms use the item background. Object zooms below call callZmBg instead; the
			// two backgrounds hide each other.
			callZmBgItem ();
			break;
		case "Item2":
			callSerifFotter ();
			gbmSerifFotter.functionName = "zoomEndClick";
			gbmSerifFotter.strArgument = zoomType;
			gbmSerifFotter.intArgument = itemNo;
			
			if (!goZmItem2) {
				// Items 2 to 8 reuse the ZmItem1 prefab; each one gets its own atlas from its
				// goZmItemNAtlas object.
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ZmItem1", typeof(GameObject));
				goZmItem2 = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmItem2, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
				
				gbmZmItem2 = (GameButtonManager)goZmItem2.GetComponent ("GameButtonManager");
				uisZmItem2Img = (UISprite)goZmItem2.GetComponent ("UISprite");
				gbmZmItem2.strArgument = "Item2";
				newAtlas2 = (UIAtlas)goZmItem2Atlas.GetComponent ("UIAtlas");
				uisZmItem2Img.atlas = newAtlas2;
			} else {
				goZmItem2.gameObject.SetActive (true);
			}
			
			callZmBgItem ();
			break;
		case "Item3":
			callSerifFotter ();
			gbmSerifFotter.functionName = "zoomEndClick";
			gbmSerifFotter.strArgument = zoomType;
			gbmSerifFotter.intArgument = itemNo;
			
			if (!goZmItem3) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ZmItem1", typeof(GameObject));
				goZmItem3 = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmItem3, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
				
				gbmZmItem3 = (GameButtonManager)goZmItem3.GetComponent ("GameButtonManager");
				uisZmItem3Img = (UISprite)goZmItem3.GetComponent ("UISprite");
				gbmZmItem3.strArgument = "Item3";
				newAtlas3 = (UIAtlas)goZmItem3Atlas.GetComponent ("UIAtlas");
				uisZmItem3Img.atlas = newAtlas3;
			} else {
				goZmItem3.gameObject.SetActive (true);
			}
			
			callZmBgItem ();
			break;
		case "Item4":
			callSerifFotter ();
			gbmSerifFotter.functionName = "zoomEndClick";
			gbmSerifFotter.strArgument = zoomType;
			gbmSerifFotter.intArgument = itemNo;
			
			if (!goZmItem4) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ZmItem1", typeof(GameObject));
				goZmItem4 = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmItem4, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
				
				gbmZmItem4 = (GameButtonManager)goZmItem4.GetComponent ("GameButtonManager");
				uisZmItem4Img = (UISprite)goZmItem4.GetComponent ("UISprite");
				gbmZmItem4.strArgument = "Item4";
				newAtlas4 = (UIAtlas)goZmItem4Atlas.GetComponent ("UIAtlas");
				uisZmItem4Img.atlas = newAtlas4;
			} else {
				goZmItem4.gameObject.SetActive (true);
			}
			
			callZmBgItem ();
			break;
		case "Item5":
			callSerifFotter ();
			gbmSerifFotter.functionName = "zoomEndClick";
			gbmSerifFotter.strArgument = zoomType;
			gbmSerifFotter.intArgument = itemNo;
			
			if (!goZmItem5) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ZmItem1", typeof(GameObject));
				goZmItem5 = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmItem5, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
				
				gbmZmItem5 = (GameButtonManager)goZmItem5.GetComponent ("GameButtonManager");
				uisZmItem5Img = (UISprite)goZmItem5.GetComponent ("UISprite");
				gbmZmItem5.strArgument = "Item5";
				newAtlas5 = (UIAtlas)goZmItem5Atlas.GetComponent ("UIAtlas");
				uisZmItem5Img.atlas = newAtlas5;
			} else {
				goZmItem5.gameObject.SetActive (true);
			}
			
			callZmBgItem ();
			break;
		case "Item6":
			callSerifFotter ();
			gbmSerifFotter.functionName = "zoomEndClick";
			gbmSerifFotter.strArgument = zoomType;
			gbmSerifFotter.intArgument = itemNo;
			
			if (!goZmItem6) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ZmItem1", typeof(GameObject));
				goZmItem6 = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmItem6, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
				
				gbmZmItem6 = (GameButtonManager)goZmItem6.GetComponent ("GameButtonManager");
				uisZmItem6Img = (UISprite)goZmItem6.GetComponent ("UISprite");
				gbmZmItem6.strArgument = "Item6";
				newAtlas6 = (UIAtlas)goZmItem6Atlas.GetComponent ("UIAtlas");
				uisZmItem6Img.atlas = newAtlas6;
			} else {
				goZmItem6.gameObject.SetActive (true);
			}
			
			callZmBgItem ();
			break;
		case "Item7":
			callSerifFotter ();
			gbmSerifFotter.functionName = "zoomEndClick";
			gbmSerifFotter.strArgument = zoomType;
			gbmSerifFotter.intArgument = itemNo;
			if (!goZmItem7) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ZmItem1", typeof(GameObject));
				goZmItem7 = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmItem7, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
				
				gbmZmItem7 = (GameButtonManager)goZmItem7.GetComponent ("GameButtonManager");
				uisZmItem7Img = (UISprite)goZmItem7.GetComponent ("UISprite");
				gbmZmItem7.strArgument = "Item7";
				newAtlas7 = (UIAtlas)goZmItem7Atlas.GetComponent ("UIAtlas");
				uisZmItem7Img.atlas = newAtlas7;
			} else {
				goZmItem7.gameObject.SetActive (true);
			}
			
			callZmBgItem ();
			break;
		case "Item8":
			callSerifFotter ();
			gbmSerifFotter.functionName = "zoomEndClick";
			gbmSerifFotter.strArgument = zoomType;
			gbmSerifFotter.intArgument = itemNo;
			
			if (!goZmItem8) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ZmItem1", typeof(GameObject));
				goZmItem8 = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmItem8, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
				
				gbmZmItem8 = (GameButtonManager)goZmItem8.GetComponent ("GameButtonManager");
				uisZmItem8Img = (UISprite)goZmItem8.GetComponent ("UISprite");
				gbmZmItem8.strArgument = "Item8";
				newAtlas8 = (UIAtlas)goZmItem8Atlas.GetComponent ("UIAtlas");
				uisZmItem8Img.atlas = newAtlas8;
			} else {
				goZmItem8.gameObject.SetActive (true);
			}
			
			callZmBgItem ();
			break;
		// The object zooms from here on show no dialogue footer and use the plain zoom background.
		case "Bag":
			if (!goZmBag) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmBag", typeof(GameObject));
				goZmBag = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmBag, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
				
				uisZmBag = (UISprite)goZmBag.GetComponent ("UISprite");
				gbmZmBag = (GameButtonManager)goZmBag.GetComponent ("GameButtonManager");
			} else {
				goZmBag.gameObject.SetActive (true);
			}
			callZmBg ();
			break;
		case "Pole":
			if (!goZmPole) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmPole", typeof(GameObject));
				goZmPole = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmPole, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
				
				// The pole's button manager sits on the Cover child, the same object as the sprite
				// that basePoleClick swaps.
				goZmPoleCover = goZmPole.transform.FindChild ("Cover").gameObject;
				uisZmPoleCover = (UISprite)goZmPoleCover.GetComponent ("UISprite");
				gbmZmPoleCover = (GameButtonManager)goZmPoleCover.GetComponent ("GameButtonManager");
			} else {
				goZmPole.gameObject.SetActive (true);
			}
			callZmBg ();
			break;
		case "DevilTop":
			if (!goZmDevilTop) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmDevilTop", typeof(GameObject));
				goZmDevilTop = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmDevilTop, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
			} else {
				goZmDevilTop.gameObject.SetActive (true);
			}
			callZmBg ();
			break;
		case "DevilUnder":
			if (!goZmDevilUnder) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmDevilUnder", typeof(GameObject));
				goZmDevilUnder = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmDevilUnder, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
				
				goZmDevilUnderCover = goZmDevilUnder.transform.FindChild ("Cover").gameObject;
				// Here the button manager is taken from the zoom root, not from Cover, while the
				// sprite is on Cover; baseDevilShelfClick updates both. The queen and angel
				// shelves follow the same layout.
				gbmZmDevilUnder = (GameButtonManager)goZmDevilUnder.GetComponent ("GameButtonManager");
				uisZmDevilUnderCover = (UISprite)goZmDevilUnderCover.GetComponent ("UISprite");
			} else {
				goZmDevilUnder.gameObject.SetActive (true);
			}
			callZmBg ();
			break;
		case "QueenTop":
			if (!goZmQueenTop) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmQueenTop", typeof(GameObject));
				goZmQueenTop = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmQueenTop, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
			} else {
				goZmQueenTop.gameObject.SetActive (true);
			}
			callZmBg ();
			break;
		case "QueenUnder":
			if (!goZmQueenUnder) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmQueenUnder", typeof(GameObject));
				goZmQueenUnder = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmQueenUnder, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
				
				goZmQueenUnderCover = goZmQueenUnder.transform.FindChild ("Cover").gameObject;
				uisZmQueenUnderCover = (UISprite)goZmQueenUnderCover.GetComponent ("UISprite");
				gbmZmQueenUnder = (GameButtonManager)goZmQueenUnder.GetComponent ("GameButtonManager");
			} else {
				goZmQueenUnder.gameObject.SetActive (true);
			}
			callZmBg ();
			break;
		case "AngelTop":
			if (!goZmAngelTop) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmAngelTop", typeof(GameObject));
				goZmAngelTop = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmAngelTop, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
			} else {
				goZmAngelTop.gameObject.SetActive (true);
			}
			callZmBg ();
			break;
		case "AngelUnder":
			if (!goZmAngelUnder) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmAngelUnder", typeof(GameObject));
				goZmAngelUnder = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmAngelUnder, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
				goZmAngelUnderCover = goZmAngelUnder.transform.FindChild ("Cover").gameObject;
				gbmZmAngelUnder = (GameButtonManager)goZmAngelUnder.GetComponent ("GameButtonManager");
				uisZmAngelUnderCover = (UISprite)goZmAngelUnderCover.GetComponent ("UISprite");
			} else {
				goZmAngelUnder.gameObject.SetActive (true);
			}
			
			callZmBg ();
			break;
		case "Throne":
			if (!goZmThrone) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmThrone", typeof(GameObject));
				goZmThrone = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmThrone, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
			} else {
				goZmThrone.gameObject.SetActive (true);
			}
			callZmBg ();
			break;
		case "PoleLeft":
			if (!goZmPoleLeft) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmPoleLeft", typeof(GameObject));
				goZmPoleLeft = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmPoleLeft, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
			} else {
				goZmPoleLeft.gameObject.SetActive (true);
			}
			callZmBg ();
			break;
		case "PoleRight":
			if (!goZmPoleRight) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmPoleRight", typeof(GameObject));
				goZmPoleRight = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmPoleRight, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
			} else {
				goZmPoleRight.gameObject.SetActive (true);
			}
			callZmBg ();
			break;
		case "Crystal":
			if (!goZmCrystal) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmCrystal", typeof(GameObject));
				goZmCrystal = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmCrystal, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
			} else {
				goZmCrystal.gameObject.SetActive (true);
			}
			callZmBg ();
			break;
		case "Lake":
			if (!goZmLake) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmLake", typeof(GameObject));
				goZmLake = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmLake, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
			} else {
				goZmLake.gameObject.SetActive (true);
			}
			callZmBg ();
			break;
		// Here the background is shown before the lock is built, while the other object cases show
		// it afterwards. baseZoomEndClick has no case for the lock types, so the lock and its
		// digits outlive closing, and reopening takes the else branch with the same dials.
		case "LockOnDevil":
			callZmBg ();
			if (!goZmLeftLock) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmLockOnDevil", typeof(GameObject));
				goZmLeftLock = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmLeftLock, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
				
				// The four digit sprites ImgNum1 to ImgNum4 match iLockNumberLeft1 to
				// iLockNumberLeft4. The sprites are not set from those fields here, so a new lock
				// starts with the prefab's digits.
				goZmLockNumLeft1 = goZmLeftLock.transform.FindChild ("ImgNum1").gameObject;
				goZmLockNumLeft2 = goZmLeftLock.transform.FindChild ("ImgNum2").gameObject;
				goZmLockNumLeft3 = goZmLeftLock.transform.FindChild ("ImgNum3").gameObject;
				goZmLockNumLeft4 = goZmLeftLock.transform.FindChild ("ImgNum4").gameObject;
				uisZmLockNumLeft1 = (UISprite)goZmLockNumLeft1.GetComponent ("UISprite");
				uisZmLockNumLeft2 = (UISprite)goZmLockNumLeft2.GetComponent ("UISprite");
				uisZmLockNumLeft3 = (UISprite)goZmLockNumLeft3.GetComponent ("UISprite");
				uisZmLockNumLeft4 = (UISprite)goZmLockNumLeft4.GetComponent ("UISprite");
			} else {
				goZmLeftLock.gameObject.SetActive (true);
			}
			break;
		case "LockOnAngel":
			callZmBg ();
			if (!goZmRightLock) {
				// The right lock reuses the devil lock prefab, with its own digit sprites.
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmLockOnDevil", typeof(GameObject));
				goZmRightLock = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goZmRightLock, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
				
				goZmLockNumRight1 = goZmRightLock.transform.FindChild ("ImgNum1").gameObject;
				goZmLockNumRight2 = goZmRightLock.transform.FindChild ("ImgNum2").gameObject;
				goZmLockNumRight3 = goZmRightLock.transform.FindChild ("ImgNum3").gameObject;
				goZmLockNumRight4 = goZmRightLock.transform.FindChild ("ImgNum4").gameObject;
				uisZmLockNumRight1 = (UISprite)goZmLockNumRight1.GetComponent ("UISprite");
				uisZmLockNumRight2 = (UISprite)goZmLockNumRight2.GetComponent ("UISprite");
				uisZmLockNumRight3 = (UISprite)goZmLockNumRight3.GetComponent ("UISprite");
				uisZmLockNumRight4 = (UISprite)goZmLockNumRight4.GetComponent ("UISprite");
			} else {
				goZmRightLock.gameObject.SetActive (true);
			}
			break;
		}
		
		sZoomObjName = zoomType;
		
		// While zoomed, both footer arrows become cancel buttons that call zoomEndClick with the
		// same zoom type and item number.
		setFotterButtonForZoom (zoomType, itemNo);
		
		// The panel is activated after its content, so the zoom appears with its object,
		// background and buttons already set.
		goPanelZoom.gameObject.SetActive (true);

	}
	
	//ズーム終了呼び出し
	public void baseZoomEndClick (string zoomType, int itemNo) {
		// Closing order: sound, clear bZoomFlg, restore the arrow sprites and header colour,
		// deselect an open item zoom, hide both backgrounds, destroy the object for zoomType,
		// unload assets, then rebuild the arrows. goPanelZoom itself stays active.
		AudioMng.instance.playSE ("asCancelSE");


		bZoomFlg = false;
				
		uisFooterBtnLeftImg.spriteName = "common_Left";
		uisFooterBtnRightImg.spriteName = "common_Right";
		
		uisHeaderHomeButton.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		uisHeaderHelpButton.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		uisHeaderHintButton.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		
		//アイテムの吹き出し終了
		if (bItem1ChoiceFlg && goZmItem1) {
			
			// A selected icon's tap opens its item zoom, so closing the zoom deselects the icon,
			// sets its action back to itemChoiceOn and hides the bubble. The test needs both the
			// flag and the zoom object.
			baseItemChoiceOff (goItemChoiceBg, item1IconGbm);
			bItem1ChoiceFlg = false;
			
			goZmItem1.gameObject.SetActive (false);
			
			if (goSerif) {
				goSerif.SetActive (false);
			}
		}
		if (bItem2ChoiceFlg && goZmItem2) {
			
			baseItemChoiceOff (goItemChoiceBg, item2IconGbm);
			bItem2ChoiceFlg = false;
			
			goZmItem2.gameObject.SetActive (false);
			
			if (goSerif) {
				goSerif.SetActive (false);
			}
		}
		if (bItem3ChoiceFlg && goZmItem3) {
			
			baseItemChoiceOff (goItemChoiceBg, item3IconGbm);
			bItem3ChoiceFlg = false;
			
			goZmItem3.gameObject.SetActive (false);
			
			if (goSerif) {
				goSerif.SetActive (false);
			}
		}
		if (bItem4ChoiceFlg && goZmItem4) {
			
			baseItemChoiceOff (goItemChoiceBg, item4IconGbm);
			bItem4ChoiceFlg = false;
			
			goZmItem4.gameObject.SetActive (false);
			
			if (goSerif) {
				goSerif.SetActive (false);
			}
		}
		if (bItem5ChoiceFlg && goZmItem5) {
			
			baseItemChoiceOff (goItemChoiceBg, item5IconGbm);
			bItem5ChoiceFlg = false;
			
			goZmItem5.gameObject.SetActive (false);
			
			if (goSerif) {
				goSerif.SetActive (false);
			}
		}
		if (bItem6ChoiceFlg && goZmItem6) {
			
			baseItemChoiceOff (goItemChoiceBg, item6IconGbm);
			bItem6ChoiceFlg = false;
			
			goZmItem6.gameObject.SetActive (false);
			
			if (goSerif) {
				goSerif.SetActive (false);
			}
		}
		// Unlike items 1 to 6, closing items 7 and 8 does not hide the dialogue bubble.
		if (bItem7ChoiceFlg && goZmItem7) {
			
			baseItemChoiceOff (goItemChoiceBg, item7IconGbm);
			bItem7ChoiceFlg = false;
			
			goZmItem7.gameObject.SetActive (false);
		}
		if (bItem8ChoiceFlg && goZmItem8) {
			
			baseItemChoiceOff (goItemChoiceBg, item8IconGbm);
			bItem8ChoiceFlg = false;
			
			goZmItem8.gameObject.SetActive (false);
		}
		// Both backgrounds are hidden, not destroyed, so the next zoom reuses them.
		if (goZoomBg) {
			goZoomBg.SetActive (false);
		}
		if (goZoomBgItem) {
			goZoomBgItem.SetActive (false);
		}
		
		// The zoom object is destroyed and its field cleared; the item cases also end the running
		// conversation. Lock types and unknown types fall to the default case and destroy nothing.
		switch (zoomType) {
		case "Item1":
			Destroy (goZmItem1);
			goZmItem1 = null;
			GCtalkingframemanager.EndTalking ();
			break;
		case "Item2":
			Destroy (goZmItem2);
			goZmItem2 = null;
			GCtalkingframemanager.EndTalking ();
			break;
		case "Item3":
			Destroy (goZmItem3);
			goZmItem3 = null;
			GCtalkingframemanager.EndTalking ();
			break;
		case "Item4":
			Destroy (goZmItem4);
			goZmItem4 = null;
			GCtalkingframemanager.EndTalking ();
			break;
		case "Item5":
			Destroy (goZmItem5);
			goZmItem5 = null;
			GCtalkingframemanager.EndTalking ();
			break;
		case "Item6":
			Destroy (goZmItem6);
			goZmItem6 = null;
			GCtalkingframemanager.EndTalking ();
			break;
		case "Item7":
			Destroy (goZmItem7);
			goZmItem7 = null;
			GCtalkingframemanager.EndTalking ();
			break;
		case "Item8":
			Destroy (goZmItem8);
			goZmItem8 = null;
			GCtalkingframemanager.EndTalking ();
			break;
		case "Bag":
			Destroy (goZmBag);
			goZmBag = null;
			break;
		
		case "Pole":
			Destroy (goZmPole);
			goZmPole = null;
			break;
		case "DevilTop":
			Destroy (goZmDevilTop);
			goZmDevilTop = null;
			break;
		case "DevilUnder":
			Destroy (goZmDevilUnder);
			goZmDevilUnder = null;
			break;
		case "AngelTop":
			Destroy (goZmAngelTop);
			goZmAngelTop = null;
			break;
		case "AngelUnder":
			Destroy (goZmAngelUnder);
			goZmAngelUnder = null;
			// AngelUnder is the only shelf whose cover field is also destroyed and cleared. The
			// devil and queen cover fields keep references that Unity then reports as missing,
			// because the covers go with their parents.
			Destroy (goZmAngelUnderCover);
			goZmAngelUnderCover = null;
			break;
		case "QueenTop":
			Destroy (goZmQueenTop);
			goZmQueenTop = null;
			break;
		case "QueenUnder":
			Destroy (goZmQueenUnder);
			goZmQueenUnder = null;
			break;
		case "Throne":
			Destroy (goZmThrone);
			goZmThrone = null;
			break;
		case "PoleLeft":
			Destroy (goZmPoleLeft);
			goZmPoleLeft = null;
			break;
		case "PoleRight":
			Destroy (goZmPoleRight);
			goZmPoleRight = null;
			break;
		case "Crystal":
			Destroy (goZmCrystal);
			goZmCrystal = null;
			break;
		case "Lake":
			Destroy (goZmLake);
			goZmLake = null;
			break;
		default:
			break;
		}
		
		// The zoom object destroyed above frees its assets here.
		Resources.UnloadUnusedAssets();
		
		// Restores the view arrows, which setFotterButtonForZoom had turned into cancel buttons.
		setFotterButton ();
		
	}
	
	//ズーム呼び出し
	public void zoomText(string[] argumentArr) {
		// argumentArr[0] is the talk number, parsed with int.Parse, which throws FormatException
		// on text that is not a whole number; argumentArr[1] names the talk set that is passed on
		// as the icon class.
		int iTextIndex = int.Parse (argumentArr [0]);

		string iconClass = argumentArr[1];

		// Talk numbers 3, 4 and 5 also play the crystal sound.
		if (iTextIndex == 3 || iTextIndex == 4 || iTextIndex == 5) {
			AudioMng.instance.playSE ("asCrystalSE");
		}
		
		GCtalkingframemanager.StartTalkingSolo (iTextIndex, iconClass);

	}

	public void callZmBg () {
		// The object background is created on first use and reused afterwards. It always hides the
		// item background, so only one of the two is shown.
		if (!goZoomBg) {
			goZmBgLoad = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmBg", typeof(GameObject));
			goZoomBg = (GameObject)Instantiate (goZmBgLoad, transform.position, transform.rotation);
			ajustInstantiateObj (goZoomBg, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
			// uisZoomBg is cached here. baseZoomStartClick sets its depth before its switch calls
			// this method, so on the very first object zoom the new background keeps its prefab
			// depth, and depth 500 applies from the next zoom on.
			uisZoomBg = (UISprite)goZoomBg.GetComponent ("UISprite");
		} else {
			goZoomBg.SetActive (true);
		}
		
		if(goZoomBgItem){
			goZoomBgItem.SetActive (false);
		}
		
	}
	
	public void callZmBgItem () {
		
		// Mirror of callZmBg for item zooms. No sprite reference is kept for this background, so
		// its depth is never changed here.
		if (!goZoomBgItem) {
			goZmBgLoad = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmBgItem", typeof(GameObject));
			goZoomBgItem = (GameObject)Instantiate (goZmBgLoad, transform.position, transform.rotation);
			ajustInstantiateObj (goZoomBgItem, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
		} else {
			goZoomBgItem.SetActive (true);
		}
		if(goZoomBg){
			goZoomBg.SetActive (false);
		}
		
	}
	
	public void destroyZmBg () {
		// Destroys the object background and clears both fields. uisZoomBg is not cleared, but
		// once the sprite is gone Unity's null check treats it as missing, so baseZoomStartClick
		// skips the depth step until callZmBg builds a new background.
		Destroy (goZoomBg);
		
		goZoomBg = null;
		goZmBgLoad = null;
	}
	
	public void setFotterButton () {
		
		goFooter.SetActive (true);
		
		uisFooterBtnLeftImg.spriteName = "common_Left";
		// strArgument is cleared because zoom mode stored the zoom type there.
		gbmFooterBtnLeft.strArgument = string.Empty;
		// Left arrow: view 1 wraps to the last view, and views from 2 up go to the previous one.
		// Any other value leaves the button with no action.
		if (panelViewNumber == 1) {
			gbmFooterBtnLeft.functionName = "footerViewChangeClick";
			gbmFooterBtnLeft.intArgument = iViewNum;
		} else if (panelViewNumber >= 2) {
			gbmFooterBtnLeft.functionName = "footerViewChangeClick";
			gbmFooterBtnLeft.intArgument = panelViewNumber - 1;
		} else {
			gbmFooterBtnLeft.functionName = string.Empty;
			gbmFooterBtnLeft.intArgument = 0;
		}
		
		uisFooterBtnRightImg.spriteName = "common_Right";
		gbmFooterBtnRight.strArgument = string.Empty;
		// Right arrow: the last view wraps to view 1, and lower views go to the next one. A value
		// above iViewNum leaves the button with no action.
		if (panelViewNumber == iViewNum) {
			gbmFooterBtnRight.functionName = "footerViewChangeClick";
			gbmFooterBtnRight.intArgument = 1;
		} else if (panelViewNumber < iViewNum) {
			gbmFooterBtnRight.functionName = "footerViewChangeClick";
			gbmFooterBtnRight.intArgument = panelViewNumber + 1;
		} else {
			gbmFooterBtnRight.functionName = string.Empty;
			gbmFooterBtnRight.intArgument = 0;
		}
	}
	
	public void setFotterButtonForZoom(string zoomType, int itemNo) {
		
		// Both arrows become cancel buttons. baseSerifProgress also calls this, with the fixed
		// values Item1 and 1, while a conversation runs.
		uisFooterBtnLeftImg.spriteName = "common_Cancel";
		gbmFooterBtnLeft.functionName = "zoomEndClick";
		gbmFooterBtnLeft.strArgument = zoomType;
		gbmFooterBtnLeft.intArgument = itemNo;
		
		uisFooterBtnRightImg.spriteName = "common_Cancel";
		gbmFooterBtnRight.functionName = "zoomEndClick";
		gbmFooterBtnRight.strArgument = zoomType;
		gbmFooterBtnRight.intArgument = itemNo;
	}
	
	public void baseZmObjAllNoneActive () {
		
		// Destroys each tracked zoom object and clears its field. The lock zooms, the backgrounds
		// and the cover fields are left as they are. goZmAngelUnder, goZmThrone and goZmLake are
		// tested twice; the second test finds the cleared field and does nothing.
		if (goZmItem1) {
			Destroy (goZmItem1);
			goZmItem1 = null;
		}
		if (goZmItem2) {
			Destroy (goZmItem2);
			goZmItem2 = null;
		}
		if (goZmItem3) {
			Destroy (goZmItem3);
			goZmItem3 = null;
		}
		if (goZmItem4) {
			Destroy (goZmItem4);
			goZmItem4 = null;
		}
		if (goZmItem5) {
			Destroy (goZmItem5);
			goZmItem5 = null;
		}
		if (goZmItem6) {
			Destroy (goZmItem6);
			goZmItem6 = null;
		}
		if (goZmItem7) {
			Destroy (goZmItem7);
			goZmItem7 = null;
		}
		if (goZmItem8) {
			Destroy (goZmItem8);
			goZmItem8 = null;
		}
		
		if (goZmAngelUnder) {
			Destroy (goZmAngelUnder);
			goZmAngelUnder = null;
		}
		if (goZmThrone) {
			Destroy (goZmThrone);
			goZmThrone = null;
		}
		if (goZmLake) {
			Destroy (goZmLake);
			goZmLake = null;
		}

		if (goZmBag) {
			Destroy (goZmBag);
			goZmBag = null;
		}
		
		if (goZmPole) {
			Destroy (goZmPole);
			goZmPole = null;
		}
		if (goZmDevilTop) {
			Destroy (goZmDevilTop);
			goZmDevilTop = null;
		}
		if (goZmDevilUnder) {
			Destroy (goZmDevilUnder);
			goZmDevilUnder = null;
		}
		if (goZmAngelTop) {
			Destroy (goZmAngelTop);
			goZmAngelTop = null;
		}
		if (goZmQueenTop) {
			Destroy (goZmQueenTop);
			goZmQueenTop = null;
		}
		if (goZmQueenUnder) {
			Destroy (goZmQueenUnder);
			goZmQueenUnder = null;
		}
		if (goZmThrone) {
			Destroy (goZmThrone);
			goZmThrone = null;
		}
		if (goZmPoleRight) {
			Destroy (goZmPoleRight);
			goZmPoleRight = null;
		}
		if (goZmPoleLeft) {
			Destroy (goZmPoleLeft);
			goZmPoleLeft = null;
		}
		if (goZmCrystal) {
			Destroy (goZmCrystal);
			goZmCrystal = null;
		}
		if (goZmLake) {
			Destroy (goZmLake);
			goZmLake = null;
		}
	}
	
	///////////////////////////////////////////各ステージの処理はここから
		
	//アイテムゲット
	public void baseItemGet (string itemType, string spriteName) {
		// The slot is reserved once, before the switch. An unknown item type still uses up a slot.
		int itemGetNo = this.itemGetNo ();
		switch (itemType) {
		case "Item1":
			// Every item case does the same: mark the item as got, instantiate an ItemIcon under
			// goHeaderItemBox, set its sprite, close that item's zoom if it is open, store the
			// slot and type on its button, and move it to the slot. Example: with slots 1 and 2
			// taken, the icon gets intArgument 3 and sits at x -50. Getting the same item twice
			// makes a second icon, and the fields then refer to the newer one.
			item1GetFlg = true;
			GameObject goItem1LoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ItemIcon", typeof(GameObject));
			item1IconObj = (GameObject)Instantiate (goItem1LoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (item1IconObj, goHeaderItemBox, new Vector3(0.0f, 0.0f, 0.0f));
			
			uisItem1Icon = (UISprite)item1IconObj.GetComponent ("UISprite");
			uisItem1Icon.spriteName = spriteName;
			item1IconGbm = (GameButtonManager)item1IconObj.GetComponent ("GameButtonManager");
			// If this item's zoom is open, it is closed before the icon is set up, so the zoom's
			// cleanup cannot undo the new icon state.
			if (goZmItem1) {
				baseZoomEndClick ("Item1", itemGetNo);
				
			}
			// intArgument holds the slot number that costItemIcon later frees; strArgument holds
			// the item type used when the icon is selected.
			item1IconGbm.intArgument = itemGetNo;
			item1IconGbm.strArgument = itemType;
			itemIconPosition (item1IconObj, itemGetNo);
			break;
		case "Item2":
			item2GetFlg = true;
			GameObject goItem2LoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ItemIcon", typeof(GameObject));
			item2IconObj = (GameObject)Instantiate (goItem2LoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (item2IconObj, goHeaderItemBox, new Vector3(0.0f, 0.0f, 0.0f));
			
			item2IconGbm = (GameButtonManager)item2IconObj.GetComponent ("GameButtonManager");
			uisItem2Icon = (UISprite)item2IconObj.GetComponent ("UISprite");
			uisItem2Icon.spriteName = spriteName;
			if (goZmItem2) {
				baseZoomEndClick ("Item2", itemGetNo);
			}
			item2IconGbm.intArgument = itemGetNo;
			item2IconGbm.strArgument = itemType;
			itemIconPosition (item2IconObj, itemGetNo);
			break;
		case "Item3":
			item3GetFlg = true;
			GameObject goItem3LoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ItemIcon", typeof(GameObject));
			item3IconObj = (GameObject)Instantiate (goItem3LoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (item3IconObj, goHeaderItemBox, new Vector3(0.0f, 0.0f, 0.0f));
			
			uisItem3Icon = (UISprite)item3IconObj.GetComponent ("UISprite");
			uisItem3Icon.spriteName = spriteName;
			item3IconGbm = (GameButtonManager)item3IconObj.GetComponent ("GameButtonManager");
			if (goZmItem3) {
				baseZoomEndClick ("Item3", itemGetNo);
			}
			item3IconGbm.intArgument = itemGetNo;
			item3IconGbm.strArgument = itemType;
			itemIconPosition (item3IconObj, itemGetNo);
			break;
		case "Item4":
			item4GetFlg = true;
			GameObject goItem4LoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ItemIcon", typeof(GameObject));
			item4IconObj = (GameObject)Instantiate (goItem4LoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (item4IconObj, goHeaderItemBox, new Vector3(0.0f, 0.0f, 0.0f));
			
			uisItem4Icon = (UISprite)item4IconObj.GetComponent ("UISprite");
			uisItem4Icon.spriteName = spriteName;
			item4IconGbm = (GameButtonManager)item4IconObj.GetComponent ("GameButtonManager");
			if (goZmItem4) {
				baseZoomEndClick ("Item4", itemGetNo);
			}
			item4IconGbm.intArgument = itemGetNo;
			item4IconGbm.strArgument = itemType;
			itemIconPosition (item4IconObj, itemGetNo);
			break;
		case "Item5":
			item5GetFlg = true;
			GameObject goItem5LoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ItemIcon", typeof(GameObject));
			item5IconObj = (GameObject)Instantiate (goItem5LoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (item5IconObj, goHeaderItemBox, new Vector3(0.0f, 0.0f, 0.0f));
			
			uisItem5Icon = (UISprite)item5IconObj.GetComponent ("UISprite");
			uisItem5Icon.spriteName = spriteName;
			item5IconGbm = (GameButtonManager)item5IconObj.GetComponent ("GameButtonManager");
			if (goZmItem5) {
				baseZoomEndClick ("Item5", itemGetNo);
			}
			item5IconGbm.intArgument = itemGetNo;
			item5IconGbm.strArgument = itemType;
			itemIconPosition (item5IconObj, itemGetNo);
			break;
		case "Item6":
			item6GetFlg = true;
			GameObject goItem6LoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ItemIcon", typeof(GameObject));
			item6IconObj = (GameObject)Instantiate (goItem6LoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (item6IconObj, goHeaderItemBox, new Vector3(0.0f, 0.0f, 0.0f));
			
			uisItem6Icon = (UISprite)item6IconObj.GetComponent ("UISprite");
			uisItem6Icon.spriteName = spriteName;
			item6IconGbm = (GameButtonManager)item6IconObj.GetComponent ("GameButtonManager");
			if (goZmItem6) {
				baseZoomEndClick ("Item6", itemGetNo);
			}
			item6IconGbm.intArgument = itemGetNo;
			item6IconGbm.strArgument = itemType;
			itemIconPosition (item6IconObj, itemGetNo);
			break;
		case "Item7":
			item7GetFlg = true;
			GameObject goItem7LoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ItemIcon", typeof(GameObject));
			item7IconObj = (GameObject)Instantiate (goItem7LoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (item7IconObj, goHeaderItemBox, new Vector3(0.0f, 0.0f, 0.0f));
			
			uisItem7Icon = (UISprite)item7IconObj.GetComponent ("UISprite");
			uisItem7Icon.spriteName = spriteName;
			item7IconGbm = (GameButtonManager)item7IconObj.GetComponent ("GameButtonManager");
			if (goZmItem7) {
				baseZoomEndClick ("Item7", itemGetNo);
			}
			item7IconGbm.intArgument = itemGetNo;
			item7IconGbm.strArgument = itemType;
			itemIconPosition (item7IconObj, itemGetNo);
			break;
		case "Item8":
			item8GetFlg = true;
			GameObject goItem8LoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ItemIcon", typeof(GameObject));
			item8IconObj = (GameObject)Instantiate (goItem8LoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (item8IconObj, goHeaderItemBox, new Vector3(0.0f, 0.0f, 0.0f));
			
			uisItem8Icon = (UISprite)item8IconObj.GetComponent ("UISprite");
			uisItem8Icon.spriteName = spriteName;
			item8IconGbm = (GameButtonManager)item8IconObj.GetComponent ("GameButtonManager");
			if (goZmItem8) {
				baseZoomEndClick ("Item8", itemGetNo);
			}
			item8IconGbm.intArgument = itemGetNo;
			item8IconGbm.strArgument = itemType;
			itemIconPosition (item8IconObj, itemGetNo);
			break;
			
		default:
			break;
		}
		AudioMng.instance.playSE ("asItemGetSE");
	}
	
	//アイテム選択呼び出し
	public void baseItemChoiceOn (string[] argumentArr) {
		// argumentArr[0] is the slot number and argumentArr[1] the item type, for example "2" and
		// "Item5" for item 5 sitting in slot 2. int.Parse throws when the slot is not a whole
		// number.
		int itemNo = int.Parse (argumentArr [0]);

		string itemType = argumentArr [1];
		// The highlight is created without a parent and is attached under goHeaderItemBox only by
		// the slot switch below. A first call with slot 0 therefore leaves it at the scene root,
		// at this object's position.
		if (!goItemChoiceBg) {
			GameObject goItemChoiceLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Item/ItemChoiceBg", typeof(GameObject));
			goItemChoiceBg = (GameObject)Instantiate (goItemChoiceLoadPrefab, transform.position, transform.rotation);
		} else {
			goItemChoiceBg.SetActive (true);
			}
			
		// Only one item is selected at a time. Any other selected item is turned off before the
		// new one is marked.
		if (bItem1ChoiceFlg && itemType != "Item1" ) {
			baseItemChoiceOff (goItemChoiceBg, item1IconGbm);
			bItem1ChoiceFlg = false;
		}
		if (bItem2ChoiceFlg && itemType != "Item2" ) {
			baseItemChoiceOff (goItemChoiceBg, item2IconGbm);
			bItem2ChoiceFlg = false;
		}
		if (bItem3ChoiceFlg && itemType != "Item3" ) {
			baseItemChoiceOff (goItemChoiceBg, item3IconGbm);
			bItem3ChoiceFlg = false;
		}
		if (bItem4ChoiceFlg && itemType != "Item4" ) {
			baseItemChoiceOff (goItemChoiceBg, item4IconGbm);
			bItem4ChoiceFlg = false;
		}
		if (bItem5ChoiceFlg && itemType != "Item5" ) {
			baseItemChoiceOff (goItemChoiceBg, item5IconGbm);
			bItem5ChoiceFlg = false;
		}
		if (bItem6ChoiceFlg && itemType != "Item6" ) {
			baseItemChoiceOff (goItemChoiceBg, item6IconGbm);
			bItem6ChoiceFlg = false;
		}
		if (bItem7ChoiceFlg && itemType != "Item7" ) {
			baseItemChoiceOff (goItemChoiceBg, item7IconGbm);
			bItem7ChoiceFlg = false;
		}
		if (bItem8ChoiceFlg && itemType != "Item8" ) {
			baseItemChoiceOff (goItemChoiceBg, item8IconGbm);
			bItem8ChoiceFlg = false;
		}
		
		switch (itemType) {
		case "Item1":
			bItem1ChoiceFlg = true;
			// A selected icon's next tap opens its zoom. baseItemChoiceOff sets it back to
			// itemChoiceOn.
			item1IconGbm.functionName = "zoomStartClick";
			item1IconGbm.intArgument = itemNo;
			item1IconGbm.strArgument = itemType;
			break;
		case "Item2":
			bItem2ChoiceFlg = true;
			item2IconGbm.functionName = "zoomStartClick";
			item2IconGbm.intArgument = itemNo;
			item2IconGbm.strArgument = itemType;
			break;
		case "Item3":
			bItem3ChoiceFlg = true;
			item3IconGbm.functionName = "zoomStartClick";
			item3IconGbm.intArgument = itemNo;
			item3IconGbm.strArgument = itemType;
			break;
		case "Item4":
			bItem4ChoiceFlg = true;
			item4IconGbm.functionName = "zoomStartClick";
			item4IconGbm.intArgument = itemNo;
			item4IconGbm.strArgument = itemType;
			break;
		case "Item5":
			bItem5ChoiceFlg = true;
			item5IconGbm.functionName = "zoomStartClick";
			item5IconGbm.intArgument = itemNo;
			item5IconGbm.strArgument = itemType;
			break;
		case "Item6":
			bItem6ChoiceFlg = true;
			item6IconGbm.functionName = "zoomStartClick";
			item6IconGbm.intArgument = itemNo;
			item6IconGbm.strArgument = itemType;
			break;
		case "Item7":
			bItem7ChoiceFlg = true;
			item7IconGbm.functionName = "zoomStartClick";
			item7IconGbm.intArgument = itemNo;
			item7IconGbm.strArgument = itemType;
			break;
		case "Item8":
			bItem8ChoiceFlg = true;
			item8IconGbm.functionName = "zoomStartClick";
			item8IconGbm.intArgument = itemNo;
			item8IconGbm.strArgument = itemType;
			break;
		}
		// Shown again here because baseItemChoiceOff above hides the shared highlight whenever it
		// deselects another item.
		goItemChoiceBg.SetActive (true);
		// The highlight moves to the slot's spot under the item box, each slot 101 units to the
		// right of the previous one. Slot 0 or anything outside 1 to 6 leaves it where it was.
		switch (itemNo) {
		case 1:
			ajustInstantiateObj (goItemChoiceBg, goHeaderItemBox, v3ChoiceBgPosition1);
			break;
		case 2:
			ajustInstantiateObj (goItemChoiceBg, goHeaderItemBox, v3ChoiceBgPosition2);
			break;
		case 3:
			ajustInstantiateObj (goItemChoiceBg, goHeaderItemBox, v3ChoiceBgPosition3);
			break;
		case 4:
			ajustInstantiateObj (goItemChoiceBg, goHeaderItemBox, v3ChoiceBgPosition4);
			break;
		case 5:
			ajustInstantiateObj (goItemChoiceBg, goHeaderItemBox, v3ChoiceBgPosition5);
			break;
		case 6:
			ajustInstantiateObj (goItemChoiceBg, goHeaderItemBox, v3ChoiceBgPosition6);
			break;
			
		default:
			break;
		}
		AudioMng.instance.playSE ("asButtonSE");
	}
	
	//アイテム選択終了
	public void baseItemChoiceOff (GameObject targetObj, GameButtonManager targetGbm) {
		
		// The icon's next tap selects it again instead of opening the zoom. Because the highlight
		// is shared, this hides it no matter which item it was marking.
		targetGbm.functionName = "itemChoiceOn";
		
		goItemChoiceBg.gameObject.SetActive (false);
	}
	
	//itemゲットナンバー
	public int itemGetNo () {
		// Hands out the lowest free inventory slot from 1 to iItemGetMax and marks it taken.
		// Example: if slots 1 and 2 are taken, this returns 3. When every slot is taken it returns
		// 0, and itemIconPosition then leaves the icon where it was created.
		for (int i = 1; i <= iItemGetMax; i++) {
			
			switch (i) {
			case 1:
				if (!bItemGetFlg1) {
					bItemGetFlg1 = true;
					return i;
				}
				break;
			case 2:
				if (!bItemGetFlg2) {
					bItemGetFlg2 = true;
					return i;
				}
				break;
			case 3:
				if (!bItemGetFlg3) {
					bItemGetFlg3 = true;
					return i;
				}
				break;
			case 4:
				if (!bItemGetFlg4) {
					bItemGetFlg4 = true;
					return i;
				}
				break;
			case 5:
				if (!bItemGetFlg5) {
					bItemGetFlg5 = true;
					return i;
				}
				break;
			case 6:
				if (!bItemGetFlg6) {
					bItemGetFlg6 = true;
					return i;
				}
				break;
			default:
				break;
			}
		}
		return 0;
	}
	
	//アイテムの位置設定
	public void itemIconPosition (GameObject targetObj, int itemNo) {
		// Slot numbers map to fixed positions; for example, slot 3 gives (-50, 3.5, 0). Slot 0,
		// which itemGetNo returns when every slot is full, keeps the position set by
		// ajustInstantiateObj, the origin of goHeaderItemBox.
		switch (itemNo) {
		case 1:
			targetObj.transform.localPosition = v3IconPosition1;
			break;
		case 2:
			targetObj.transform.localPosition = v3IconPosition2;
			break;
		case 3:
			targetObj.transform.localPosition = v3IconPosition3;
			break;
		case 4:
			targetObj.transform.localPosition = v3IconPosition4;
			break;
		case 5:
			targetObj.transform.localPosition = v3IconPosition5;
			break;
		case 6:
			targetObj.transform.localPosition = v3IconPosition6;
			break;
			
		default:
			break;
		}
		// Scale is reset after the position because parenting may have changed it.
		targetObj.transform.localScale = v3IconScale;
	}
	
	//アイテム選択のバック色チェンジ
	public void chgItemChoiceBg (bool fActive, int itemNo) {
		// Shows or hides the single shared highlight.
		goItemChoiceBg.gameObject.SetActive (fActive);
	}
	
	//他のアイテムは消す
	public void ofItemIconChoiceOtherBg (int itemNo) {
		// With one highlight object for every item, hiding it clears the selection background of
		// all items at once.
		goItemChoiceBg.gameObject.SetActive (false);
	}
	
	//アイテム消費
	public void costItemIcon (GameObject targetObj, GameButtonManager targetGbm) {
		// The slot is read from the icon's button before the icon is hidden. The icon is
		// deactivated, not destroyed, so its fields keep pointing to it. Example: using the icon
		// in slot 2 clears bItemGetFlg2, and the next item goes to slot 2 as long as slot 1 is
		// still taken.
		int itemNo = targetGbm.intArgument;
		targetObj.gameObject.SetActive (false);
		
		goItemChoiceBg.SetActive (false);
		
		// Frees the slot stored in the icon's intArgument, so the next itemGetNo can reuse it.
		// Slots outside 1 to 6 change nothing.
		switch (itemNo) {
		case 1:
			bItemGetFlg1 = false;
			break;
		case 2:
			bItemGetFlg2 = false;
			break;
		case 3:
			bItemGetFlg3 = false;
			break;
		case 4:
			bItemGetFlg4 = false;
			break;
		case 5:
			bItemGetFlg5 = false;
			break;
		case 6:
			bItemGetFlg6 = false;
			break;
		default:
			break;
		}
	}
	
	//セリフ進行
	public void baseSerifProgress (string[] argumentArr) {
		// argumentArr[0] is the progress value. For any value other than 1, argumentArr[1] is also
		// needed, as the bubble's sprite name.
		int prog = int.Parse (argumentArr [0]);
		// Progress value 1 ends the dialogue. On stage 1 before the first help it opens help, which
		// keeps the dialogue footer for its own button; otherwise it restores the view arrows and
		// shows the footer. Either way the dialogue objects are then removed.
		if (prog == 1) {
			goTalkPerson.SetActive (false);
			
			if (GameinfoScript.challengeStageNum == 1 && !bFirstHelpFlg) {
				showHelp ();
			} else {
				setFotterButton ();
				goSerifFotter.SetActive (false);
				goFooter.SetActive (true);
			}
			// The bubble is destroyed rather than hidden, so the next callSerif rebuilds it with
			// the prefab for the current stage.
			Destroy (goSerif);
			goSerif = null;
			Resources.UnloadUnusedAssets();
			return;
		}
		
		// For any other value, the normal footer is hidden and the dialogue footer is built or
		// shown. Its function name is not set here, so the button keeps whatever name it already
		// had.
		goFooter.SetActive (false);

		string serifFile = argumentArr [1];
		if (!goSerifFotter) {
			goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/FooterSerif", typeof(GameObject));
			goSerifFotter = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
			ajustInstantiateObj (goSerifFotter, goUIPanel, new Vector3(0.0f, 0.0f, 0.0f));
			
			goSerifFotterBtn = goSerifFotter.transform.FindChild ("FooterBtn").gameObject;
			gbmSerifFotter = (GameButtonManager)goSerifFotterBtn.GetComponent ("GameButtonManager");
			goDummyCollider = goSerifFotter.transform.FindChild ("dummyCollider").gameObject;
		} else {
			goSerifFotter.SetActive (true);
		}
		
		// Raising intArgument makes the next footer tap pass the next progress value back into
		// this method.
		gbmSerifFotter.intArgument++;
		callSerif (serifFile, "Serif");

		// Both arrows are set to close an Item1 zoom with item number 1, while the footer that
		// holds them stays hidden from the step above.
		setFotterButtonForZoom ("Item1",1);
	}
		
	//セリフ呼び出し関連
	public void callSerif (string fileName, string loadPrefab) {
			
			if (!goSerif) {
				// Stages 4 to 6 swap the generic "Serif" prefab for "Serif2", and stage 7 swaps it
				// for "Serif3". Any other prefab name passes through unchanged.
				if(GameinfoScript.challengeStageNum >= 4 && GameinfoScript.challengeStageNum <= 6){
					if(loadPrefab == "Serif"){
						loadPrefab = "Serif2";
					}
					// The path is Prefabs/GameSecne/ plus the name; for example, stage 5 with
					// Serif loads Prefabs/GameSecne/Serif2. The three branches differ only in this
					// name swap, and stages 1 to 3 and 8 upward use the name as given.
					goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/" + loadPrefab, typeof(GameObject));
					goSerif = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
					ajustInstantiateObj (goSerif, goUIPanel, new Vector3(0.0f, 0.0f, 0.0f));
					
					uisSerif = (UISprite)goSerif.GetComponent ("UISprite");
				}else if (GameinfoScript.challengeStageNum == 7) {
					
					if(loadPrefab == "Serif"){
						loadPrefab = "Serif3";
					}
					goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/" + loadPrefab, typeof(GameObject));
					goSerif = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
					ajustInstantiateObj (goSerif, goUIPanel, new Vector3(0.0f, 0.0f, 0.0f));
					
					uisSerif = (UISprite)goSerif.GetComponent ("UISprite");
				}else{
					goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/" + loadPrefab, typeof(GameObject));
					goSerif = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
					ajustInstantiateObj (goSerif, goUIPanel, new Vector3(0.0f, 0.0f, 0.0f));
					
					uisSerif = (UISprite)goSerif.GetComponent ("UISprite");
				}
			} else {
				// When a bubble already exists, loadPrefab and the stage are ignored, and the same
				// bubble is reused with a new sprite.
				goSerif.SetActive (true);
			}
			
			// The bubble image is chosen by sprite name, whether the bubble was just created or
			// reused.
			uisSerif.spriteName = fileName;
		
	}

	//ヘルプ呼び出し
	public void showHelp () {
		// Help is ignored while a zoom is open or a conversation is running.
		if(bZoomFlg || GCtalkingframemanager.SetGetTalkFlg)return;

		//いたすぎ防止の為
		itapCnt++;
		

		// The first tap builds the help panel, the dialogue footer and a zoom background. Any
		// later tap switches the panel to the second page and points the footer at closeHelp.
		// closeHelp sets the counter back to 0, so the next call starts again from the first page.
		if(itapCnt == 1){
			HelpPanel = (GameObject)Resources.Load ("Prefabs/GameSecne/HelpPanel", typeof(GameObject));
			resHelpPanel = (GameObject)Instantiate (HelpPanel, transform.position, transform.rotation);
			ajustInstantiateObj (resHelpPanel, goUIPanel, new Vector3(0.0f, 0.0f, 0.0f));
			if (!goSerifFotter) {
				goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/FooterSerif", typeof(GameObject));
				goSerifFotter = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
				ajustInstantiateObj (goSerifFotter, goUIPanel, new Vector3(0.0f, 0.0f, 0.0f));
				
				goSerifFotterBtn = goSerifFotter.transform.FindChild ("FooterBtn").gameObject;
				gbmSerifFotter = (GameButtonManager)goSerifFotterBtn.GetComponent ("GameButtonManager");
				gbmSerifFotter.functionName = "showHelp";
				
				goDummyCollider = goSerifFotter.transform.FindChild ("dummyCollider").gameObject;
			} else {
				goSerifFotter.SetActive (true);
			}

			// goSerifFotterBtn is set by every method that builds the footer, so this lookup works
			// whichever one created it.
			uisSerifFotterBtn = (UISprite)goSerifFotterBtn.GetComponent ("UISprite");
			// Depth 3001 keeps the footer button drawn, and tappable, above the help panel.
			uisSerifFotterBtn.depth = 3001;


			goFooter.SetActive (false);

			// Set again because a reused footer may still hold a name another feature gave it,
			// such as zoomEndClick or closeHelp.
			gbmSerifFotter.functionName = "showHelp";

			// A zoom's background left hidden is replaced, not kept beside the new one.
			Destroy (goZoomBg);
			goZmBgLoad = (GameObject)Resources.Load ("Prefabs/GameSecne/Zoom/ZmBg", typeof(GameObject));
			goZoomBg = (GameObject)Instantiate (goZmBgLoad, transform.position, transform.rotation);
			ajustInstantiateObj (goZoomBg, goPanelZoom, new Vector3(0.0f, 0.0f, 0.0f));
		}else{
			// Later taps rely on resHelpPanel still existing, which holds until closeHelp destroys
			// it and sets itapCnt back to 0.
			UISprite resHelpTextSprite = (UISprite)resHelpPanel.GetComponent ("UISprite");
			resHelpTextSprite.spriteName = "Top_Help2";
			gbmSerifFotter.functionName = "closeHelp";
		}
		
	}
	
	//ヘルプ終了
	public void closeHelp () {

		// On stage 1, the first time help closes it starts conversation 13 instead of restoring
		// the footer. bFirstHelpFlg makes sure this happens only once.
		if(GameinfoScript.challengeStageNum == 1 && !bFirstHelpFlg){
			bFirstHelpFlg = true;
			GCtalkingframemanager.StartTalkingSolo (13, "Stg01");
		}else{
			setFotterButton ();
			goSerifFotter.SetActive (false);
			
			goFooter.SetActive (true);
		}
		// Resetting the tap count means the next showHelp builds the panel from scratch.
		itapCnt = 0;
		AudioMng.instance.playSE ("asCancelSE");
		
		// On the stage 1 first-close branch the dialogue footer stays shown for the conversation
		// that has just started; in the other branch it is hidden and the normal footer returns.
		Destroy (resHelpPanel);
		resHelpPanel = null;
		// Removes the zoom background that showHelp created for the first page.
		Destroy (goZoomBg);
		goZoomBg = null;

		Resources.UnloadUnusedAssets();
				
	}

	public void baseWindowClick () {
		// Window tap: crystal sound and talk 2 of the Common set.
		AudioMng.instance.playSE ("asCrystalSE");
		GCtalkingframemanager.StartTalkingSolo (2, "Common");
	}
	
	public void baseBagClick (string actType) {
		AudioMng.instance.playSE ("asBagSE");
		
		// Tapping toggles the bag. The sprite shows the new state, and strArgument holds the
		// action for the next tap.
		if (actType == "Close") {
			// Trace: the bag starts with strArgument Open; a tap passes Open, the sprite becomes
			// bg1_ZmBagOpen and strArgument becomes Close, so the next tap closes it. Any other
			// actType changes nothing, though the sound has already played.
			uisZmBag.spriteName = "bg1_ZmBagClose";
			gbmZmBag.strArgument = "Open";
		} else if (actType == "Open") {
			uisZmBag.spriteName = "bg1_ZmBagOpen";
			gbmZmBag.strArgument = "Close";
		}
	}
	
	public void basePoleClick (string actType) {
		AudioMng.instance.playSE ("asShelfOpenSE");
		if (actType == "Close") {
			// The same two-state toggle, applied to the pole's Cover sprite and button.
			uisZmPoleCover.spriteName = "bg2_ZmPoleClose";
			gbmZmPoleCover.strArgument = "Open";
		} else if (actType == "Open") {
			uisZmPoleCover.spriteName = "bg2_ZmPoleOpen";
			gbmZmPoleCover.strArgument = "Close";
		}
	}
	
	public void baseDevilShelfClick (string actType) {
		AudioMng.instance.playSE ("asShelfOpenSE");
		if (actType == "Close") {
			// The three shelves share the bg3_ZmShelfClose and bg3_ZmShelfOpen sprites, each with
			// its own zoom's button and cover.
			gbmZmDevilUnder.strArgument = "Open";
			uisZmDevilUnderCover.spriteName = "bg3_ZmShelfClose";
		} else if (actType == "Open") {
			gbmZmDevilUnder.strArgument = "Close";
			uisZmDevilUnderCover.spriteName = "bg3_ZmShelfOpen";
		}
	}
	
	public void baseQueenShelfClick (string actType) {
		AudioMng.instance.playSE ("asShelfOpenSE");
		if (actType == "Close") {
			gbmZmQueenUnder.strArgument = "Open";
			uisZmQueenUnderCover.spriteName = "bg3_ZmShelfClose";
		} else if (actType == "Open") {
			gbmZmQueenUnder.strArgument = "Close";
			uisZmQueenUnderCover.spriteName = "bg3_ZmShelfOpen";
		}
	}
	
	public void baseAngelShelfClick (string actType) {
		AudioMng.instance.playSE ("asShelfOpenSE");
		if (actType == "Close") {
			gbmZmAngelUnder.strArgument = "Open";
			uisZmAngelUnderCover.spriteName = "bg3_ZmShelfClose";
		} else if (actType == "Open") {
			gbmZmAngelUnder.strArgument = "Close";
			uisZmAngelUnderCover.spriteName = "bg3_ZmShelfOpen";
		}
	}
	
	
	public void baseView6DoorClick () {
		AudioMng.instance.playSE ("asDoorLockSE");
		// Stage 1 uses a different locked-door line (talk 8) from later stages (talk 9).
		if (GameinfoScript.challengeStageNum == 1) {
			GCtalkingframemanager.StartTalkingSolo (8, "Common");
		} else {
			GCtalkingframemanager.StartTalkingSolo (9, "Common");
		}
	}
	
	public void baseCurtainClick () {
		AudioMng.instance.playSE ("asBagSE");
		// On stage 6 the curtain plays its sound but starts no conversation.
		if (GameinfoScript.challengeStageNum == 6) {
			return;
		} else {
			GCtalkingframemanager.StartTalkingSolo (10, "Common");
		}
	}
	
	public void baseView7Click () {
		// The default line plays only while textView7DefaultFlg is set.
		if(textView7DefaultFlg){
			// No sound is played here, unlike the other tap handlers.
			GCtalkingframemanager.StartTalkingSolo (11, "Common");
		}
	}
	
	public void baseLakeClick () {
		// Lake tap: the asPotyanSE sound and talk 12 of the Common set.
		AudioMng.instance.playSE ("asPotyanSE");
		GCtalkingframemanager.StartTalkingSolo (12, "Common");
	}
	
	public void baseCrystalClick () {
		AudioMng.instance.playSE ("asCrystalSE");
		// Talk 13 of the Common set. closeHelp also starts talk 13, but from the Stg01 set, so the
		// number alone does not identify a line.
		GCtalkingframemanager.StartTalkingSolo (13, "Common");
	}
	
	//ロック文字打ち込み
	public void baseInputLockLeftPanel (string[] argumentArr, string strLockWord) {
		// The sound plays for every click, including click types that change nothing. Only the
		// sprite fields filled when the lock zoom was first built are updated, so that zoom must
		// have been opened before this runs.
		AudioMng.instance.playSE ("asSafeButtonSE");
		int iLockNumberMax = 9;
		// argumentArr[0] selects dial 1 to 4 and argumentArr[1] gives the click type. Example:
		// dial 2 showing 9, then down, gives 0 and the sprite Number0. A dial number outside 1 to
		// 4 changes nothing.
		int num = int.Parse (argumentArr [0]);
		string clickType = argumentArr [1];
		if (clickType == "down") {
			switch (num) {
			case  1:
				iLockNumberLeft1++;
				// Each dial runs from 0 to 9 and wraps, so pressing "down" on 9 gives 0. The
				// sprite name follows the digit, e.g. "Number3". Only "down" clicks change a dial.
				if (iLockNumberLeft1 > iLockNumberMax) {
					iLockNumberLeft1 = 0;
				}
				uisZmLockNumLeft1.spriteName = "Number" + iLockNumberLeft1.ToString ();
				break;
			case  2:
				iLockNumberLeft2++;
				if (iLockNumberLeft2 > iLockNumberMax) {
					iLockNumberLeft2 = 0;
				}
				uisZmLockNumLeft2.spriteName = "Number" + iLockNumberLeft2.ToString ();
				break;
			case  3:
				iLockNumberLeft3++;
				if (iLockNumberLeft3 > iLockNumberMax) {
					iLockNumberLeft3 = 0;
				}
				uisZmLockNumLeft3.spriteName = "Number" + iLockNumberLeft3.ToString ();
				break;
			case  4:
				iLockNumberLeft4++;
				if (iLockNumberLeft4 > iLockNumberMax) {
					iLockNumberLeft4 = 0;
				}
				uisZmLockNumLeft4.spriteName = "Number" + iLockNumberLeft4.ToString ();
				break;
					
			default:
				break;
			}
		}
	}
	
	public void baseInputLockRightPanel (string[] argumentArr, string strLockWord) {
		// Mirror of the left handler for the lock that the LockOnAngel zoom builds.
		AudioMng.instance.playSE ("asSafeButtonSE");
		int iLockNumberMax = 9;
		int num = int.Parse (argumentArr [0]);
		string clickType = argumentArr [1];
		if (clickType == "down") {
			switch (num) {
			case  1:
				iLockNumberRight1++;
				// The right lock uses the same 0 to 9 wraparound as the left one, with its own
				// four digits.
				if (iLockNumberRight1 > iLockNumberMax) {
					iLockNumberRight1 = 0;
				}
				uisZmLockNumRight1.spriteName = "Number" + iLockNumberRight1.ToString ();
				break;
			case  2:
				iLockNumberRight2++;
				if (iLockNumberRight2 > iLockNumberMax) {
					iLockNumberRight2 = 0;
				}
				uisZmLockNumRight2.spriteName = "Number" + iLockNumberRight2.ToString ();
				break;
			case  3:
				iLockNumberRight3++;
				if (iLockNumberRight3 > iLockNumberMax) {
					iLockNumberRight3 = 0;
				}
				uisZmLockNumRight3.spriteName = "Number" + iLockNumberRight3.ToString ();
				break;
			case  4:
				iLockNumberRight4++;
				if (iLockNumberRight4 > iLockNumberMax) {
					iLockNumberRight4 = 0;
				}
				uisZmLockNumRight4.spriteName = "Number" + iLockNumberRight4.ToString ();
				break;
					
			default:
				break;
			}
		}
	}
	
	
	//ギャラリーチェンジ
	public void galleryZm (int galleryNo) {
		// Builds the gallery card popup under goUIPanel on every call, without checking for an
		// existing one; galleryGet or delGalleryGetObj removes it. The card image's button is
		// given galleryGet and the gallery number.
		AudioMng.instance.playSE ("asItemGetSE");
		goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GalleryScene/GalleryGet", typeof(GameObject));
		goGalleryGet = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
		ajustInstantiateObj (goGalleryGet, goUIPanel, new Vector3(0.0f, 0.0f, 0.0f));
		
		
		// The Button child also receives the gallery number; its function name stays as the prefab
		// sets it.
		goGalleryGetButton = goGalleryGet.transform.FindChild ("Button").gameObject;
		gbmGalleryGetButton = (GameButtonManager)goGalleryGetButton.GetComponent ("GameButtonManager");
		gbmGalleryGetButton.intArgument = galleryNo;
		goGalleryGetImg = goGalleryGet.transform.FindChild("Img").gameObject;
		uisGalleryGetImg = (UISprite)goGalleryGetImg.GetComponent ("UISprite");
		// The card sprite uses a two-digit number, so gallery 7 becomes "CardGallery_07". The
		// message sprite below is not padded and gives "GalleryGetText_7".
		uisGalleryGetImg.spriteName = "CardGallery_" + galleryNo.ToString ("00");
		
		gbmGalleryGetImg = (GameButtonManager)goGalleryGetImg.GetComponent ("GameButtonManager");
		gbmGalleryGetImg.functionName = "galleryGet";
		gbmGalleryGetImg.intArgument = galleryNo;
		bcGalleryGetImg = (BoxCollider)goGalleryGetImg.GetComponent ("BoxCollider");
		// The image collider is enabled here whatever its state in the prefab, so the card accepts
		// taps.
		bcGalleryGetImg.enabled = true;
		
		goGalleryGetText = goGalleryGet.transform.FindChild("Message").gameObject;
		uisGalleryGetText = (UISprite)goGalleryGetText.GetComponent("UISprite");
		
		uisGalleryGetText.spriteName = "GalleryGetText_" + galleryNo;
		
	}

	//ギャラリーを入手してプレファレンスにintを保存する(0を入れると解放されない)
	//イメージを消して画像はギャラリーのほうに飛びます
	public void galleryGet (int galleryNo) {
		AudioMng.instance.playSE ("asItemGetSE");
		// Both popup objects are removed before the unlock is written. PlayerPrefs holds the value
		// in memory until it is saved, which Unity does on quit or on PlayerPrefs.Save.
		Destroy (goGalleryItem);
		goGalleryItem = null;
		Destroy (goGalleryGet);
		goGalleryGet = null;
		// Unlocks the card by storing 1 under a padded key, e.g. "iGalleryNo07". Per the note
		// above, a stored 0 leaves the card locked.
		PlayerPrefs.SetInt ("iGalleryNo" + galleryNo.ToString ("00"), 1);
		
	}
	
	public void delGalleryGetObj () {
		// Closes the popup without writing the unlock key.
		Destroy (goGalleryGet);
		goGalleryGet = null;
		Resources.UnloadUnusedAssets();
	}
	
	public IEnumerator useCrystal (Vector3 EffectPos) {
		float fShineTime = 0.2f;
		// Runs only through StartCoroutine. goWhite is always newly created here, replacing any
		// earlier reference, and it is destroyed at the end of this sequence.
		AudioMng.instance.playSE ("asDoorKeyOpentSE");
		
		goLoadPrefab = (GameObject)Resources.Load ("Prefabs/White", typeof(GameObject));
		goWhite = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
		ajustInstantiateObj (goWhite, goUIPanel, new Vector3(0.0f, 0.0f, 0.0f));
		// Flash timing with fShineTime 0.2: white fades in over 0.2 seconds and out over 0.2
		// seconds. After 1.2 seconds the shine grows, the white returns over 0.4 seconds, and
		// after 1 second it fades out over 0.6 seconds. One more second later the effect objects
		// are removed.
		TweenAlpha.Begin (goWhite, fShineTime, 1.0f);
		
		yield return new WaitForSeconds( fShineTime );
		TweenAlpha.Begin (goWhite, fShineTime, 0.0f);
		
		goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/CrystalShine", typeof(GameObject));
		GameObject goCrystalShine = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
		// EffectPos is a local position inside goPanelView1, because ajustInstantiateObj sets
		// localPosition after parenting; the shine and the sparkle both use it.
		ajustInstantiateObj (goCrystalShine, goPanelView1, EffectPos);
		UISprite uisCrystalShine = (UISprite)goCrystalShine.GetComponent ("UISprite");
		
		TweenAlpha.Begin (goCrystalShine, fShineTime, 1.0f);
		
		//View6に雪の結晶を入れる
		goSnowCrystal = (GameObject)Instantiate (goSnowCrystalPrefab, transform.position, transform.rotation);
		// goSnowCrystal stays after the effect ends; stageClear destroys it.
		ajustInstantiateObj (goSnowCrystal, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
		
		goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Kira", typeof(GameObject));
		goKira = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
		// The sprite is read before parenting; the component is the same either way.
		UISprite uisKira = (UISprite)goKira.GetComponent ("UISprite");
		ajustInstantiateObj (goKira, goPanelView1, EffectPos);
		
		yield return new WaitForSeconds( 1.2f );
		
		//キララエフェクト
		goLoadPrefab = (GameObject)Resources.Load ("Prefabs/GameSecne/Prticle_kirara", typeof(GameObject));
		goZmParticle = (GameObject)Instantiate (goLoadPrefab, transform.position, transform.rotation);
		ajustInstantiateObj (goZmParticle, goPanelView1, new Vector3(0.0f, 0.0f, 0.0f));
		
		
		AudioMng.instance.playSE ("asShineSE");
		iTween.ScaleTo (goCrystalShine, iTween.Hash ("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", 1.0f));
		// The shine and the sparkle are set to alpha 0.7 and then fade to 0 over 0.5 seconds,
		// while iTween scales each of them toward 1 over 1 second.
		uisCrystalShine.alpha = 0.7f;
		TweenAlpha.Begin (goCrystalShine, 0.5f, 0.0f);
		
		//キラッ
		iTween.ScaleTo (goKira, iTween.Hash ("x", 1.0f, "y", 1.0f, "z", 1.0f, "time", 1.0f));
		uisKira.alpha = 0.7f;
		TweenAlpha.Begin (goKira, 0.5f, 0.0f);
		
		TweenAlpha.Begin (goWhite, fShineTime * 2f, 1.0f);
		
		yield return new WaitForSeconds( 1.0f );
		
		TweenAlpha.Begin (goWhite, fShineTime * 3f, 0.0f);
		
		yield return new WaitForSeconds( 1.0f );
		
		// Only the white cover, the shine and the sparkle are destroyed here; goZmParticle and
		// goSnowCrystal stay.
		Destroy (goKira);
		goKira = null;
		Destroy (goWhite);
		goWhite = null;
		Destroy (goCrystalShine);
		goCrystalShine = null;
		
		Resources.UnloadUnusedAssets();
		
	}

	public void homeMove () {
		// Going home is ignored during a zoom or a conversation. All view objects are removed
		// before the scene changes.
		if(bZoomFlg || GCtalkingframemanager.SetGetTalkFlg)return;
		
		// Unlike stageClear, view 6 is removed here as well; zoom objects and door crystals are
		// not destroyed before the scene change.
		AudioMng.instance.playSE ("asButtonSE");
		view1CommonObjDestroy();
		view2CommonObjDestroy();
		view3CommonObjDestroy();
		view4CommonObjDestroy();
		view5CommonObjDestroy();
		view6CommonObjDestroy();
		view7CommonObjDestroy();
		Resources.UnloadUnusedAssets();
		Application.LoadLevel ("TopScene");
	}
}
