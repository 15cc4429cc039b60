/*
 * Drives the in-game conversation frame and the hint panel. Awake parses up to four CSV TextAssets
 * into string grids, and the talk methods then step through consecutive rows of a grid, one row
 * per footer tap. Each row gives a line of text plus the names, expressions and hand sprites of up
 * to two speakers, which callTalkObj, baseChangeFace and baseChangeHand turn into instantiated UI
 * sprite objects. A row whose column 7 reads End hands over to EndTalking, which tears those
 * objects down and runs stage-specific follow-ups. The row cursors, the talk flag and the
 * goTextField/uLbTextField pair written by ViewText are shared by the talk frame and the hint
 * panel.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Text.RegularExpressions;
using System.Linq;


public class TalkingFrameManager : MonoBehaviour {
	/// <summary>
	/// Two separately configured character slots, each naming a prefab under Resources that
	/// CCSInstantiateObject loads and that goObjectDelete removes.
	/// </summary>
	[SerializeField] public ClassCharaSetting Zyosyu = new ClassCharaSetting();
	[SerializeField] public ClassCharaSetting Falao = new ClassCharaSetting();

	/// <summary>
	/// Drops the references to both slots and their objects; it does not call Destroy on the
	/// instantiated objects.
	/// </summary>
	void OnDestroy() {
		Zyosyu.goObject = null;
		Zyosyu = null;
		Falao.goObject = null;
		Falao = null;
	}
	[Serializable]
	public class ClassCharaSetting {
		public string ResPath = "Prefabs/Chara/";
		public string CharaName;
		[HideInInspector] public GameObject goObject;
		[HideInInspector] public string TempPostion = "NoStand";

		/// <summary>
		/// Loads ResPath + CharaName, so with the default ResPath and a CharaName of X the asset is
		/// Prefabs/Chara/X. After reparenting, local position is zeroed and scale set to one, so
		/// the copy sits at the parent's origin wherever Instantiate first put it.
		/// </summary>
		public void CCSInstantiateObject(GameObject Pearent) {
			goObject = Instantiate(Resources.Load(ResPath + CharaName)) as GameObject;
			goObject.transform.parent = Pearent.transform;
			goObject.transform.localPosition = new Vector3(0, 0, 0);
			goObject.transform.localScale = new Vector3(1,1,1);
		}

		/// <summary>
		/// The reference is cleared before Resources.UnloadUnusedAssets is asked to release assets
		/// that nothing refers to any more.
		/// </summary>
		public void goObjectDelete() {
			Destroy(goObject);
			goObject = null;
			Resources.UnloadUnusedAssets();
		}
	}

	private GameObject masterObj;
	
	// ゲームメインに関するオブジェクト群
	public GameObject goMngBoj;
	/// <summary>
	/// Start fetches only the stage component that matches GameinfoScript.challengeStageNum, and
	/// the other two stay null. Every use of them below sits behind the same stage-number test.
	/// </summary>
	protected GameManager gameManagerObj;
	protected Stage1 Stg1Obj;
	protected Stage4 Stg4Obj;
	protected Stage10 Stg10Obj;
	public GameObject goUIPanel;
	private GameObject goLoadPrefab;	// プレハブを一時的に記録しておくオブジェクト

	// 瞬き開始までの待機時間
	protected float fClearBlinkTime = 0.6f;

	// Ｄｆの会話オブジェクト：左右に表示
	[HideInInspector]				public GameObject goTalkPerson1;
	/// <summary>
	/// Slot 1 and slot 2 speaker roots with their sprites. callTalkObj destroys and rebuilds a slot
	/// for every row that names a speaker in it, and the face, eye and hand objects below hang off
	/// these roots.
	/// </summary>
	[HideInInspector]				public UISprite uisTalkPerson1;
	[HideInInspector]				public GameObject goTalkPerson2;
	[HideInInspector]				public UISprite uisTalkPerson2;

	// 主に表情変化に使うオブジェ：主は瞬き付き
	[HideInInspector]				public GameObject goFace1;
	[HideInInspector]				public UISprite uisFace1;
	[HideInInspector]				public GameObject goFaceDefalut1;
	[HideInInspector]				public UISprite uisFaceDefalut1;
	/// <summary>
	/// Each eye carries a UISpriteAnimation that Update and WaitForIt pause and resume to make the
	/// speaker blink. Slot 1's eye is parented to the UI panel, while slot 2's eye is parented to
	/// the slot 2 speaker.
	/// </summary>
	[HideInInspector]				public GameObject goEye1;
	[HideInInspector]				public UISpriteAnimation uisaEye1;
	[HideInInspector]				public GameObject goFace2;
	[HideInInspector]				public UISprite uisFace2;
	[HideInInspector]				public GameObject goFaceDefalut2;
	[HideInInspector]				public UISprite uisFaceDefalut2;
	[HideInInspector]				public GameObject goEye2;
	[HideInInspector]				public UISpriteAnimation uisaEye2;

	/// <summary>
	/// The Gerda hand belongs to slot 1 and the Queen hand to slot 2. The two Nics hands go on
	/// whichever slot is showing Nics.
	/// </summary>
	[HideInInspector]				public GameObject goHandGerda;
	[HideInInspector]				public UISprite uisHandGerda;
	[HideInInspector]				public GameObject goHandNicsLeft;
	[HideInInspector]				public UISprite uisHandNicsLeft;
	[HideInInspector]				public GameObject goHandNicsRight;
	[HideInInspector]				public UISprite uisHandNicsRight;

	[HideInInspector]				public GameObject goHandQueen;
	[HideInInspector]				public UISprite uisHandQueen;
	
	// 会話フレームに関するオブジェクト
	public GameObject goSerifPrefab;
	/// <summary>
	/// Created once by callSerif, reactivated on later rows, and destroyed by EndTalking.
	/// </summary>
	[HideInInspector]				public GameObject goSerif;
	[HideInInspector]				public UISprite uisSerif;

	// 名前に関するオブジェクト
	[HideInInspector]				public GameObject goName;
	[HideInInspector]				public UISprite uisName;
	[HideInInspector]				public GameObject goNameBg;
	
	// テキスト表示に使うオブジェクト
									public GameObject goTextField;
	/// <summary>
	/// The label that ViewText writes. The talk frame fills it from its Text child and the hint
	/// panel from its Message child, whichever looked it up while goTextField was empty.
	/// </summary>
	[NonSerialized]					public UILabel uLbTextField;

	// ヒント表示に使うオブジェクト
	[NonSerialized]					public GameObject goHint;
	[NonSerialized]					public GameObject goHintMessage;
	[NonSerialized]					public UISprite uisHintMessage;
	[NonSerialized]					public GameObject goSuperHintButton;
	[NonSerialized]					public GameObject goNextHintButton;
	[NonSerialized]					public GameButtonManager gbmNextHintButton;
	[NonSerialized]					public GameButtonManager	gbmBeforeHintButton;
	[NonSerialized]					public GameObject goBeforeHintButton;
	[NonSerialized]					public int nowStage;

	private string sTmpFileName;


    // テキストをＣＳＶで持ち、参照できるようにする
    [SerializeField]            private TextAsset csvFile;
    [SerializeField]            private TextAsset csvFileCommon;
    [SerializeField]            private TextAsset csvFileItem;
    [SerializeField]            private TextAsset csvFileHint;
    /// <summary>
    /// Grids are rows by columns. Column 0 is the text (@ marks a line break), 1 and 2 are the
    /// speakers in slots 1 and 2, and 3 and 4 are their expressions. Columns 5 and 6 hold hand
    /// sprites, 7 holds End on a conversation's last row, 8 is 1 when slot 1 is the named speaker,
    /// and 9 is 1 to shake that speaker.
    /// </summary>
    public string[,]            stLoadText;
    public string[,]            stLoadTextCommon;
    public string[,]            stLoadTextItem;
	public string[,]            stLoadTextHint;

    public GameObject			goParentObj;

    /// <summary>
    /// Row cursors, one for each table. FrameTap and FrameTapSolo advance them, and the stage
    /// checks in EndTalking, callTalkObj, baseChangeName and baseChangeHand read TempTextIndex to
    /// spot particular rows.
    /// </summary>
    private int TempTextIndex;
    private int TempTextIndexCommon;
    private int TempTextIndexItem;
	/// <summary>
	/// True from the start of a conversation until EndTalking, and callHint will not open while it
	/// is set.
	/// </summary>
	private bool boTalkFlg = false;
	public bool SetGetTalkFlg    
	    { get { return boTalkFlg ; } 
	      set { boTalkFlg = value; } }

		
	/// <summary>
	/// Seconds since the last blink reset for the slot 1 and slot 2 eyes. Update adds to them and
	/// WaitForIt zeroes both.
	/// </summary>
	protected float fBlinkTime;
	protected float fBlinkTime2;

	// ヒントテキスト参照位置
	[NonSerialized]		public int iHintPageNo = 1;
	
	private UIAtlas HintAtlas;

    //ヒントテキストを表示
	private int iHintTxtIndex;
    private GameObject goHintImg;

    void Awake() {
		// The GameManager must sit on goMngBoj, because later methods use gameManagerObj without
		// checking it. A table whose TextAsset is not assigned stays null.
		gameManagerObj = goMngBoj.GetComponent<GameManager>();

		// テキスト読み込み
        if( null != csvFile ) {
            stLoadText       = CSVLoad( csvFile );
        }
        if( null != csvFileCommon ) {
            stLoadTextCommon = CSVLoad( csvFileCommon );
        }
        if( null != csvFileItem ) {
            stLoadTextItem = CSVLoad( csvFileItem );
        }
        if( null != csvFileHint ) {
            stLoadTextHint = CSVLoad( csvFileHint );
        }
        
		// 変数初期化
		InitVariableSet();
  	}
	
	void Start() {
		// The stage number selects which of the three stage components to cache, and any other
		// stage caches none.
		if( GameinfoScript.challengeStageNum == 1 ) {
			Stg1Obj = goMngBoj.GetComponent<Stage1>();
		} else if( GameinfoScript.challengeStageNum == 4 ) {
			Stg4Obj = goMngBoj.GetComponent<Stage4>();
		} else if( GameinfoScript.challengeStageNum == 10 ) {
			Stg10Obj = goMngBoj.GetComponent<Stage10>();
		}
	}

	void Update() {
		// Once an eye's timer passes fClearBlinkTime, a WaitForIt coroutine starts for that eye.
		// The coroutine zeroes both timers in the same frame, so a new start can only come after
		// another fClearBlinkTime has built up.
		if(goEye1) {
			fBlinkTime += Time.deltaTime;

			if( fClearBlinkTime < fBlinkTime ) {
				StartCoroutine("WaitForIt",uisaEye1);
			}
		}

		if(goEye2) {
			fBlinkTime2 += Time.deltaTime;

			if( fClearBlinkTime < fBlinkTime2 ) {
				StartCoroutine("WaitForIt",uisaEye2);
			}
		}
	}

	/// <summary>
	/// Stops the eye animation and rewinds it, then resumes it after a random pause. Because both
	/// timers are reset here, a blink pause on one eye also delays the next start for the other.
	/// </summary>
	IEnumerator WaitForIt(UISpriteAnimation uisaTarget) {
		if(!uisaTarget) yield break;
	
		fBlinkTime  = 0.0f;
		fBlinkTime2 = 0.0f;

		uisaTarget.enabled = false;
		uisaTarget.Reset();

		// Random.Range with floats gives a pause of about 6 to 10 seconds.
		yield return new WaitForSeconds(UnityEngine.Random.Range(6.0f,10.0f));

		// The eye may have been destroyed during the wait by EndTalking or callTalkObj, and
		// Unity's overloaded null test catches that.
		if(!uisaTarget) yield break;
		uisaTarget.enabled = true;
    }

	void Blink(){
		uisaEye1.enabled = true;
	}

	/// <summary>
	/// Records the row and raises the talk flag only; no frame or speaker is built here.
	/// </summary>
	public void StartOp(int TextIndex){
		// StartTextを退避
		TempTextIndex = TextIndex;
		SetGetTalkFlg = true;
	}
	
	/// <summary>
	/// Single-speaker variant that uses the small sprite set, works on any of the three tables and
	/// hides the name plate. fileType chooses the table, and the same key is handed to FrameTapSolo
	/// through the footer button.
	/// </summary>
	public void StartTalkingSolo(int TextIndex, string fileType){
		// StartTextを退避
		setTmpTextIndex(TextIndex, fileType);

	 	// 会話に関するオブジェクトを生成
        gameManagerObj.callSerifFotter();
        
		// フレームを看破されないようにする
		SetGetTalkFlg = true;

		// フレームのスプライトを変える
		baseSerifProgress();
		
		// Textオブジェクトの取得
		if( !goTextField ) {
			// goSerif must already exist here, and the baseSerifProgress call above creates or
			// reactivates it through callSerif.
			goTextField = goSerif.transform.FindChild("Text").gameObject;
			uLbTextField = (null!=goTextField)? goTextField.GetComponent("UILabel") as UILabel : null;
		}


        // Every branch uses column 1 only: slot 1 is rebuilt in its small form when a speaker is
        // named, and the row's text is shown whether or not one is.
        if( fileType == "Common" ) {
            if( stLoadTextCommon[TextIndex, 1] != string.Empty ) {
                callTalkObj( stLoadTextCommon[TextIndex, 1], 1, "Small" );
                uisTalkPerson1.spriteName = "TextChara_" + stLoadTextCommon[TextIndex, 1];
                baseChangeFaceSmall( stLoadTextCommon[TextIndex, 1], stLoadTextCommon[TextIndex, 3], 1 );
            }
            ViewText(stLoadTextCommon[TextIndex, 0]);
        } else if( fileType == "Item" ) {
            if( stLoadTextItem[TextIndex, 1] != string.Empty ) {
                callTalkObj( stLoadTextItem[TextIndex, 1], 1, "Small" );
                uisTalkPerson1.spriteName = "TextChara_" + stLoadTextItem[TextIndex, 1];
                baseChangeFaceSmall( stLoadTextItem[TextIndex, 1], stLoadTextItem[TextIndex, 3], 1 );
            }
            ViewText(stLoadTextItem[TextIndex, 0]);
			sTmpFileName = fileType;
        } else {
            // 主人公かどうか 主人公なら右側会話オブジェクト化
            if( stLoadText[TextIndex, 1] != string.Empty ) {
				callTalkObj( stLoadText[TextIndex, 1], 1, "Small" );
				uisTalkPerson1.spriteName = "TextChara_" + stLoadText[TextIndex, 1];
                baseChangeFaceSmall( stLoadText[TextIndex, 1], stLoadText[TextIndex, 3], 1 );
			}
	
			// テキストをセットして、表示する
			ViewText(stLoadText[TextIndex, 0]);
			sTmpFileName = fileType;
        }

		// A solo frame carries no name plate, so both the name and its background are hidden.
		goName.SetActive (false);
		goNameBg.SetActive(false);

		// Shifted to x -100, against -240 in StartTalking, because no second speaker shares the
		// frame.
		goTextField.transform.localPosition = new Vector3(-100, -312, 0);

		// Points the footer tap at FrameTapSolo with the table key as its argument and resets the
		// counter that baseSerifProgress increments.
		gameManagerObj.gbmSerifFotter.functionName = "FrameTapSolo";
		gameManagerObj.gbmSerifFotter.strArgument = fileType;
		gameManagerObj.gbmSerifFotter.intArgument = 0;

		// Dims the header buttons while the conversation runs, and EndTalking sets them back to
		// white.
		gameManagerObj.uisHeaderHomeButton.color = new Color(0.4f, 0.3f, 0.3f, 1.0f);
		gameManagerObj.uisHeaderHelpButton.color =  new Color(0.4f, 0.3f, 0.3f, 1.0f);
		gameManagerObj.uisHeaderHintButton.color =  new Color(0.4f, 0.3f, 0.3f, 1.0f);
   	}

   	/// <summary>
   	/// Two-speaker variant that uses the full-size sprites and reads only the stage table. Every
   	/// footer tap comes back here through FrameTap with the next row, until a row marked End.
   	/// </summary>
   	public void StartTalking(int TextIndex){
   		// StartTextを退避
		TempTextIndex = TextIndex;
		
		// フレームを看破されないようにする
		SetGetTalkFlg = true;
		
		// フレームのスプライトを変える
		baseSerifProgress();

		// 会話に関するオブジェクトを生成
        gameManagerObj.callSerifFotter();
        
		// 主人公かどうか 主人公なら右側会話オブジェクト化
        if( stLoadText[TextIndex, 1] != string.Empty ) {
			// An empty size selects the full-size Teacher prefab and the Chara_ sprite names
			// inside callTalkObj.
			callTalkObj( stLoadText[TextIndex, 1], 1,string.Empty );
			
            baseChangeFace( stLoadText[TextIndex, 1], stLoadText[TextIndex, 3], 1 );
			
            // Ｄｆの手差し
            if( stLoadText[TextIndex, 5] != string.Empty ) {
            	baseChangeHand(stLoadText[TextIndex, 5], 1);
            } 
		}
		if( stLoadText[TextIndex, 2] != string.Empty ) {
	 		callTalkObj( stLoadText[TextIndex, 2], 2,string.Empty );
			
	 		baseChangeFace( stLoadText[TextIndex, 2], stLoadText[TextIndex, 4], 2 );

			// Runs after callTalkObj has rebuilt slot 2 and destroyed the old Queen hand, so
			// baseChangeHand builds a fresh hand on the new figure.
			if( stLoadText[TextIndex, 2] == "Queen" ) {
				baseChangeHand( stLoadText[TextIndex,6], 2 );
			}
		}

		// キャラの名前をセットする
        if( stLoadText[TextIndex, 8] == "1" ) {
            baseChangeName( stLoadText[TextIndex, 1] );
            if( stLoadText[TextIndex, 9] == "1" ) {
				// iTween.ShakePosition gives a short vertical shake of 0.01 on that speaker.
				iTween.ShakePosition(goTalkPerson1, iTween.Hash("y",0.01));
			} 
		}
        else if( GameinfoScript.challengeStageNum == 10 && TextIndex == 34 ) {
            baseChangeName( "Nics" );
        }
        else {
			baseChangeName( stLoadText[TextIndex, 2] );
			if( stLoadText[TextIndex, 9] == "1" ) {
				iTween.ShakePosition(goTalkPerson2, iTween.Hash("y",0.01));
			}
		}
		
		// Textオブジェクトの取得
		if( !goTextField ) {
			goTextField = goSerif.transform.FindChild("Text").gameObject;
			uLbTextField = (null!=goTextField)? goTextField.GetComponent("UILabel") as UILabel : null;
		}

		// テキスト位置調整
		goTextField.transform.localPosition = new Vector3(-240, -312, 0);

		// テキストをセットして、表示する
		ViewText(stLoadText[TextIndex, 0]);

		// Routes the next footer tap to FrameTap, which steps the stage-table cursor forward.
		gameManagerObj.gbmSerifFotter.functionName = "FrameTap";

        gameManagerObj.uisHeaderHomeButton.color = new Color(0.4f, 0.3f, 0.3f, 1.0f);
		gameManagerObj.uisHeaderHelpButton.color =  new Color(0.4f, 0.3f, 0.3f, 1.0f);
		gameManagerObj.uisHeaderHintButton.color =  new Color(0.4f, 0.3f, 0.3f, 1.0f);
   	}

	/// <summary>
	/// Builds the frame and caches its Name and NameBg children on first use. Later calls only
	/// reactivate it, so the cached children stay valid until EndTalking destroys the frame.
	/// </summary>
	protected void callSerif( string loadPrefab ) {
		if( !goSerif ) {
			goSerif = (GameObject)Instantiate(goSerifPrefab, transform.position, transform.rotation);
			gameManagerObj.ajustInstantiateObj( goSerif, goUIPanel , new Vector3( 0,0,0 ) );
	
			uisSerif = (UISprite)goSerif.GetComponent("UISprite");

			goName = goSerif.transform.FindChild("Name").gameObject;
			uisName = (UISprite)goName.GetComponent("UISprite");
	
			goNameBg = goSerif.transform.FindChild("NameBg").gameObject;
    }else {
    		goSerif.SetActive(true);
    	}
	}
	
	/// <summary>
	/// Hides the main footer and makes sure the conversation footer exists, loading and wiring it
	/// on first use and reactivating it afterwards. It then bumps the button's intArgument and
	/// brings up the frame.
	/// </summary>
	protected void baseSerifProgress() {
		if(gameManagerObj.goFooter) gameManagerObj.goFooter.SetActive(false);

		// シーン用Prefabを用意
		if(!gameManagerObj.goSerifFotter){
	    	gameManagerObj.goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/FooterSerif", typeof(GameObject));
	    	gameManagerObj.goSerifFotter = (GameObject)Instantiate(gameManagerObj.goLoadPrefab, transform.position, transform.rotation);
	   		gameManagerObj.ajustInstantiateObj( gameManagerObj.goSerifFotter, gameManagerObj.goUIPanel , new Vector3( 0,0,0 ) );
	    	gameManagerObj.goSerifFotterBtn = gameManagerObj.goSerifFotter.transform.FindChild("FooterBtn").gameObject;
			gameManagerObj.gbmSerifFotter = (GameButtonManager)gameManagerObj.goSerifFotterBtn.GetComponent("GameButtonManager");
			
			gameManagerObj.goDummyCollider = gameManagerObj.goSerifFotter.transform.FindChild("dummyCollider").gameObject;
		}else gameManagerObj.goSerifFotter.SetActive(true);
		
		gameManagerObj.gbmSerifFotter.intArgument++;
		
		callSerif("Serif" );

	}
	
	/// <summary>
	/// Clears the text, destroys every talk object, restores the header and the main footer, and
	/// then starts whatever the stage ties to the last row shown.
	/// </summary>
	public void EndTalking(){
		SetGetTalkFlg = false;
		// Must run before goTextField is destroyed below, since it writes through uLbTextField.
		ViewText();
		// The Gerda and Queen hands are children of the speaker roots, so they go with them. Later
		// !goHandGerda tests then see them as missing and rebuild them.
		Destroy(goTalkPerson1);
		Destroy(goTalkPerson2);
		Destroy(goSerif);
		Destroy(goEye1);
		Destroy(goFaceDefalut1);
		Destroy(goFace1);
		Destroy(goEye2);
		Destroy(goFaceDefalut2);
		Destroy(goFace2);
		Destroy(goTextField);
		Destroy(goHandNicsRight);
		Destroy(goHandNicsLeft);
		goTalkPerson1 = null;
		goTalkPerson2 = null;
		goSerif = null;
		goEye1 = null;
		goFaceDefalut1 = null;
		goFace1 = null;
		goEye2 = null;
		goFaceDefalut2 = null;
		goFace2 = null;
		goTextField = null;
		goHandNicsRight = null;
		goHandNicsLeft = null;

		gameManagerObj.uisHeaderHomeButton.color = new Color(1f,1f,1f,1.0f);
		gameManagerObj.uisHeaderHelpButton.color = new Color(1f,1f,1f,1.0f);
		gameManagerObj.uisHeaderHintButton.color = new Color(1f,1f,1f,1.0f);

		// Nulled so that the next baseSerifProgress loads a fresh footer instead of reactivating a
		// destroyed one.
		Destroy(gameManagerObj.goSerifFotter);
		gameManagerObj.goSerifFotter = null;
		
		Resources.UnloadUnusedAssets();
		if(gameManagerObj.goFooter) gameManagerObj.goFooter.SetActive(true);
		
		// TempTextIndex still holds the last row shown, so a follow-up can be tied to the row that
		// ended the conversation. On stage 10 the first matching flag or row wins.
		if( GameinfoScript.challengeStageNum == 1 ) {
			if( !gameManagerObj.bFirstHelpFlg ) {
				gameManagerObj.showHelp();

				gameManagerObj.gbmSerifFotter.functionName = "showHelp";
			} else if( Stg1Obj.bSnowManCompFlg ) {
				if( (!gameManagerObj.bStageClearFlg) ) {
					Stg1Obj.StartCoroutine("moveView6");
				}
			}
		} else if( GameinfoScript.challengeStageNum == 4 ) {
            if( TempTextIndex == 13 ) {
				Stg4Obj.itemGet("Item6");
			}
		} else if( GameinfoScript.challengeStageNum == 10 ) {
			if( Stg10Obj.bTearFlg ) {
				Stg10Obj.StartCoroutine("kaiTap");
			} else if( Stg10Obj.bKaiLiveFlg ) {
				Stg10Obj.StartCoroutine("escapeFromQueen");
			} else if( Stg10Obj.bExitFlg ) {
				Stg10Obj.StartCoroutine("exitFromView8");
			} else if( Stg10Obj.bQueenRecollectionFlg ) {
				Stg10Obj.StartCoroutine("callQueenRecollection");
			} else if( TempTextIndex == 45 ) {
				Stg10Obj.StartCoroutine("callIllustCreateSnowMan");
			} else if( TempTextIndex == 46 ) {
				// Opens a new conversation at row 66 as soon as this one ends. When that one ends,
				// the row 66 branch runs.
				StartTalking(66);
			} else if( TempTextIndex == 66 ) {
				Stg10Obj.StartCoroutine("revivalNics");
			} else if( TempTextIndex == 55 ) {
				// Sets the clear flag, so the clear sequence below starts in this same call.
				gameManagerObj.bStageClearFlg = true;
			}
		}

		// クリアフラグが立っている場合はクリア演出呼び
		if( gameManagerObj.bStageClearFlg ) {
			// Runs for any stage once the clear flag is set, whether it was set here or elsewhere.
			Destroy(gameManagerObj.goZmParticle);
			gameManagerObj.goZmParticle = null;
			gameManagerObj.StartCoroutine("stageClear", gameManagerObj.panelViewNumber);
		}
    }
  
	/// <summary>
	/// Each @ in the CSV text becomes a newline, so Hello@there shows on two lines.
	/// </summary>
	public void ViewText(string Text)
	{
        Text = Text.Replace('@', '\n');
		uLbTextField.text = Text;
	}

	public void ViewText()
	{
		uLbTextField.text = string.Empty;
	}

	/// <summary>
	/// Opens the hint panel at the first hint row of the current stage. It does nothing while
	/// zoomed, while a conversation is open or when a panel is already up.
	/// </summary>
	public void callHint() {
        // 拡大時、会話中はヒントを表示させない
		if( gameManagerObj.bZoomFlg || SetGetTalkFlg || goHint ) return;

		//最初のテキスト設定
		iHintTxtIndex = gameManagerObj.iHintStartIndex;
		// iHintTxtIndex keeps that first row. moveHintPage clamps the page against it and
		// delHintObj restores it.
		iHintPageNo = 1;

		// 現在のステージを取得
		nowStage = GameinfoScript.challengeStageNum;

		// シーン用Prefabを用意
		goLoadPrefab = (GameObject)Resources.Load("Prefabs/Hint", typeof(GameObject));
    	// goLoadPrefab only holds the loaded asset for this one Instantiate call.
    	goHint = (GameObject)Instantiate(goLoadPrefab, transform.position, transform.rotation);
		gameManagerObj.ajustInstantiateObj( goHint, goUIPanel , new Vector3( 0,0,0 ) );
		
		goHintImg = goHint.transform.FindChild("Img").gameObject;

		// Textオブジェクトの取得
		if( !goTextField ) {
			// Only taken when no talk frame text field is cached, which callHint's talk-flag check
			// makes the usual case.
			goTextField = goHint.transform.FindChild("Message").gameObject;
			uLbTextField = (null!=goTextField)? goTextField.GetComponent("UILabel") as UILabel : null;
		}
		// テキストをセットして、表示する
		ViewText(stLoadTextHint[gameManagerObj.iHintStartIndex, 0]);

		// Next and Back are cached so that moveHintPage can show or hide them as the page reaches
		// either end.
		goNextHintButton = goHint.transform.FindChild("Next").gameObject;
		gbmNextHintButton = (GameButtonManager)goNextHintButton.GetComponent("GameButtonManager");

		goBeforeHintButton = goHint.transform.FindChild("Back").gameObject;
		gbmBeforeHintButton = (GameButtonManager)goBeforeHintButton.GetComponent("GameButtonManager");

		//広告の出現
		AdsManager.Instance.StartCoroutine("ImobileFullScreenVIew");
	}

	// 次、前のヒントページに移動する
	public void moveHintPage(string moveType) {
		//次か前のテキストを参照できるように
		if( moveType == "Plus" ) gameManagerObj.iHintStartIndex++;
		else if( moveType == "Minus" ) gameManagerObj.iHintStartIndex--;
		
		// 最大値を超えない様に調整
		if( (gameManagerObj.iHintMaxPage + iHintTxtIndex) <=  gameManagerObj.iHintStartIndex ) {
			// Pages run from iHintTxtIndex to iHintTxtIndex + iHintMaxPage - 1. With a first row
			// of 10 and 3 pages that is 10 to 12, so Plus from 12 gives 13, which is pulled back
			// to 12, and the method returns with the text unchanged.
			gameManagerObj.iHintStartIndex = gameManagerObj.iHintMaxPage + iHintTxtIndex - 1;
			return;
		}
		
		// Next stays visible only while a later page exists, so in the 10 to 12 example it hides
		// on reaching 12.
		if( (gameManagerObj.iHintMaxPage + iHintTxtIndex - 1) > gameManagerObj.iHintStartIndex ) {
			goNextHintButton.SetActive(true);
		} else {
			goNextHintButton.SetActive(false);
		}
		
		// 定位置を超えない様に調整
		if( gameManagerObj.iHintStartIndex < iHintTxtIndex ) {
			// Minus from 10 gives 9, which is raised back to 10, and the method returns. Next was
			// already made visible by the check above, since 12 > 9.
			gameManagerObj.iHintStartIndex = iHintTxtIndex ;
			return;
		}

		// Back shows only above the first row. Any moveType other than Plus or Minus leaves the
		// index as it is but still refreshes the buttons and the text.
		if( gameManagerObj.iHintStartIndex > iHintTxtIndex) {
			goBeforeHintButton.SetActive(true);
		} else {
			goBeforeHintButton.SetActive(false);
		}

		ViewText (stLoadTextHint[gameManagerObj.iHintStartIndex, 0]);
        
        // Hint row 19 is the only one that shows the panel's image, and every other row hides it.
        if( gameManagerObj.iHintStartIndex == 19 ) goHintImg.SetActive (true);
        else goHintImg.SetActive (false);
	}
	
	/// <summary>
	/// Resets the shared start index to the stage's first hint, so the next callHint opens on page
	/// one. It then plays the cancel sound and destroys the panel.
	/// </summary>
	public void delHintObj(){
		gameManagerObj.iHintStartIndex = iHintTxtIndex;

        AudioMng.instance.playSE("asCancelSE");
		Destroy(goHint);
		goHint = null;
		Resources.UnloadUnusedAssets();
	}
    

    /// <summary>
    /// Ends the conversation on a row marked End in column 7. Otherwise it moves the cursor to the
    /// next row and shows it.
    /// </summary>
    public void FrameTap(){
    	if( "End" == stLoadText[TempTextIndex, 7] ) {
			EndTalking();
		} else {
            // On stage 10 row 26, the dimmed slot 2 figure and its Queen hand are removed before
            // row 27. If that row names no slot 2 speaker, neither stays on screen.
            if( GameinfoScript.challengeStageNum == 10 && TempTextIndex == 26 ) {
                Destroy( goTalkPerson2 );
                goTalkPerson2 = null;
                Destroy( goHandQueen );
                goHandQueen = null;
            }
            // The += writes the advanced row back to TempTextIndex before StartTalking reads it.
            StartTalking( TempTextIndex += 1 );
		}
   	}   	

	/// <summary>
	/// Stores the starting row in the cursor for the chosen table, and FrameTapSolo later steps
	/// that cursor.
	/// </summary>
	public void setTmpTextIndex(int iTextIndex, string fileType){
		// As in StartTalkingSolo, any key but "Common" and "Item" is the stage table ("Stg01" to
		// "Stg10"), whose start row FrameTapSolo advances.
		switch(fileType) {
			default :
				TempTextIndex = iTextIndex;
			break;
			case "Common" :
				TempTextIndexCommon = iTextIndex;
			break;
			case "Item" :
				TempTextIndexItem = iTextIndex;
			break;
		}
	}

    /// <summary>
    /// Same End test as FrameTap, applied to the table that the key selects. A key outside these
    /// twelve cases does nothing.
    /// </summary>
    public void FrameTapSolo(string fileType){
    	switch(fileType) {
			case "Stg01" :
            case "Stg02" :
            case "Stg03" :
            case "Stg04" :
            case "Stg05" :
            case "Stg06" :
            case "Stg07" :
            case "Stg08" :
            case "Stg09" :
            case "Stg10" :
				if( "End" == stLoadText[TempTextIndex, 7] ) {
					EndTalking();
				} else {
					StartTalkingSolo( TempTextIndex += 1, fileType );
				}
			break;
        	case "Common" :
				if( "End" == stLoadTextCommon[TempTextIndexCommon, 7] ) {
					EndTalking();
				} else {
					StartTalkingSolo( TempTextIndexCommon += 1, fileType );
				}
			break;
        	case "Item" :
				if( "End" == stLoadTextItem[TempTextIndexItem, 7] ) {
					EndTalking();
				} else {
					StartTalkingSolo( TempTextIndexItem += 1, fileType );
				}
			break;
		}
   	}   	

  	/// <summary>
  	/// Read-only view of the stage-table cursor, meaning the last stage row shown or started.
  	/// </summary>
  	public int ReturnTextIndex{
		get { return TempTextIndex; }
  	}

	// テキスト用ゲームオブジェクトのコンポーネントを取得
	private void InitGetComponent() {

		// Caps the label at five lines when it is found.
		uLbTextField = (null!=goTextField) ? goTextField.GetComponent("UILabel") as UILabel : null;
		if (null!=uLbTextField) {
			uLbTextField.maxLineCount = 5;
		}		
	}
	
	// 変数初期化
	private void InitVariableSet(){
	}


	/// <summary>
	/// Kai1 and Kai2 share one plate, so Kai2 maps to the sprite Chara_NameKai.
	/// </summary>
	public void baseChangeName(string target){
        // Kai1、Kai2 ならKaiに変換する
        if( target == "Kai1" || target == "Kai2" ) {
            target = "Kai";
        }  
		
		// Stage 1 row 5 and stage 10 row 26 show a blank plate in place of a name, and the stage
		// 10 row also switches the BGM.
		if( 
			(GameinfoScript.challengeStageNum == 1 && TempTextIndex == 5)
			|| (GameinfoScript.challengeStageNum == 10 && TempTextIndex == 26) 
		  ) {

			uisName.spriteName = "Chara_NameNone";
			
			if( GameinfoScript.challengeStageNum == 10 && TempTextIndex == 26 ) {
				AudioMng.instance.playBGM("asQueen2SE");
			}
		}else uisName.spriteName = "Chara_Name" + target;
		
	}

	/// <summary>
	/// The base layer always gets Chara_ plus the name. With an empty expression, a target of Gerda
	/// gets Chara_Gerda_Defalut on the face layer; otherwise the expression is used as a sprite
	/// name as it stands.
	/// </summary>
	public void baseChangeFace(string target, string expression, int targetNo)
	{
       if( targetNo == 1 ) {
          uisFaceDefalut1.spriteName = "Chara_" + target;
          //表情がデフォルトのとき
          if(expression == string.Empty){
            uisFace1.spriteName = "Chara_"+ target + "_Defalut";
          }
          //表情がセットしてあるとき
          else {
            uisFace1.spriteName = expression;
          }
        } else {
          uisFaceDefalut2.spriteName = "Chara_" + target;				
          //表情がデフォルトのとき
          if(expression == string.Empty){
            uisFace2.spriteName = "Chara_"+ target + "_Defalut";
          }
          //表情がセットしてあるとき
          else {
            uisFace2.spriteName = expression;
          }
        }
	}

	/// <summary>
	/// Each hand prefab is made once per speaker root and then only has its sprite swapped. Slot 1
	/// builds the Gerda hand under goTalkPerson1, and slot 2 builds the Queen hand under
	/// goTalkPerson2.
	/// </summary>
	public void baseChangeHand(string handFileName, int targetNo){
		if(targetNo==1){
			if(!goHandGerda){
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Chara/HandGerda", typeof(GameObject));
    			goHandGerda = (GameObject)Instantiate( goLoadPrefab, transform.position, transform.rotation );
    			gameManagerObj.ajustInstantiateObj( goHandGerda, goTalkPerson1 , new Vector3( 0,0,0 ) );
			
                uisHandGerda = (UISprite)goHandGerda.GetComponent("UISprite");
            }

			uisHandGerda.spriteName = handFileName;
		}else if(targetNo==2){
			if(!goHandQueen){
				goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Chara/HandQueen", typeof(GameObject));
    			goHandQueen = (GameObject)Instantiate( goLoadPrefab, transform.position, transform.rotation );
    			gameManagerObj.ajustInstantiateObj( goHandQueen, goTalkPerson2 , new Vector3( 0,0,0 ) );

                uisHandQueen = (UISprite)goHandQueen.GetComponent("UISprite");
            }
            
            // An empty cell or Chara_Queen_Default both map to the default hand sprite.
            if( handFileName == string.Empty || handFileName == "Chara_Queen_Default") {
				handFileName = "Chara_Queen_HandDefault";
			}
			uisHandQueen.spriteName = handFileName;
			
			// Dims the hand to 0.45 grey on stage 10 row 26, matching the dimmed slot 2 figure in
			// callTalkObj.
			if( GameinfoScript.challengeStageNum == 10 && TempTextIndex == 26 ) {
				uisHandQueen.color = new Color(0.45f,0.45f,0.45f, 1.0f);
			}
		}
	}

	// フォントサイズ変更時に、差し替える表情も変更する
	public void baseChangeFaceSmall(string target, string expression, int targetNo)
	{
       // Small-frame form of baseChangeFace. It prefixes Text to the given expression, so an
       // expression E becomes TextE; with no expression, a target of X gets TextChara_X_default.
       if( targetNo == 1 ) {
          uisFaceDefalut1.spriteName = "TextChara_" + target;
          //表情がデフォルトのとき
          if(expression == string.Empty){
            uisFace1.spriteName = "TextChara_"+ target + "_default";
          }
          //表情がセットしてあるとき
          else {
            uisFace1.spriteName = "Text" + expression;
          }
        } else {
          uisFaceDefalut2.spriteName = "TextChara_" + target;
          uisFace2.spriteName = "Text" + expression;				
          //表情がデフォルトのとき
          if(expression == string.Empty){
            uisFace2.spriteName = "TextChara_"+ target + "_default";
          }
          //表情がセットしてあるとき
          else {
            uisFace2.spriteName = "Text" + expression;
          }
        }
	}



	/// <summary>
	/// Rebuilds one speaker slot from scratch: the body from the Teacher prefab, its Face and
	/// FaceDefalut children, and an eye prefab chosen by name and size. Slot 1 also handles stage
	/// 10 turning and Nics hands, and slot 2 handles Nics or Queen hands and the stage 10 row 26
	/// dimming.
	/// </summary>
	public void callTalkObj(string target, int targetNo, string size) {
        if( targetNo == 1 ) {
          if(goTalkPerson1){
            Destroy(goTalkPerson1);
            goTalkPerson1 = null;
            // Only the reference is cleared, because the Gerda hand is a child of the destroyed
            // speaker and goes with it.
            goHandGerda = null;
          }

          // size is empty or Small, so this loads TeacherSmall or Teacher.
          goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Chara/Teacher" + size, typeof(GameObject));
          goTalkPerson1 = (GameObject)Instantiate( goLoadPrefab, transform.position, transform.rotation );
          uisTalkPerson1 = (UISprite)goTalkPerson1.GetComponent("UISprite");
          gameManagerObj.ajustInstantiateObj( goTalkPerson1, goUIPanel, new Vector3( 0,0,0 ) );
          
          goFace1 = goTalkPerson1.transform.FindChild("Face").gameObject;
          uisFace1 = (UISprite)goFace1.GetComponent("UISprite");
          goFaceDefalut1 = goTalkPerson1.transform.FindChild("FaceDefalut").gameObject;
          uisFaceDefalut1 = (UISprite)goFaceDefalut1.GetComponent("UISprite");
	      // 素材を指定するところ
	      if(size == "Small") {
              uisTalkPerson1.spriteName = "TextChara_" + target;				
              uisFaceDefalut1.spriteName = "TextChara_"+ target + "_default";
          } else {
              uisTalkPerson1.spriteName = "Chara_" + target;				
              uisFaceDefalut1.spriteName = "Chara_"+ target + "_default";
          }
          if(goEye1){
            Destroy(goEye1);
            goEye1 = null;
          }
          // The eye prefab is named from the speaker and size, so Nics in a small frame loads
          // EyeNicsSmall.
          goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Chara/Eye" + target + size, typeof(GameObject));
          goEye1 = (GameObject)Instantiate(  goLoadPrefab, transform.position, Quaternion.Euler(Vector3.zero) );
          gameManagerObj.ajustInstantiateObj( goEye1, goUIPanel, new Vector3( 0,0,0 ) );
          uisaEye1 = (UISpriteAnimation)goEye1.GetComponent("UISpriteAnimation");

          // 機械化し、向き入れ替え対応
          if( GameinfoScript.challengeStageNum == 10 ) {
              // On stage 10, rows 28, 29, 31 to 33, 54 and 55 turn the slot 1 speaker and its eye
              // 180 degrees about Y and hide the Gerda hand. Every other row turns the speaker
              // back and shows the hand again.
              if( (TempTextIndex == 28 || TempTextIndex == 29 ) || (TempTextIndex == 31 || TempTextIndex == 32 || TempTextIndex == 33) ||
                  (TempTextIndex == 54 || TempTextIndex == 55 ) ) {
                  goTalkPerson1.transform.eulerAngles = new Vector3(0,180,0);
                  goEye1.transform.eulerAngles = new Vector3(0,180,0);
                  // 機械化する際の対応 手の差し替えをしない
                  if(goHandGerda){
                      goHandGerda.SetActive(false);
                  }
                   // 目から光るようにする
                  if( TempTextIndex == 31 || TempTextIndex == 32 || TempTextIndex == 33 ) {
                       // Rows 31 to 33 also hide the eye.
                       goEye1.SetActive(false);
                  }
              }else {
                   goTalkPerson1.transform.eulerAngles = new Vector3(0,0,0);

                  if(goHandGerda){
                      goHandGerda.SetActive(true);
                  }
              }
          } else {
              goTalkPerson1.transform.eulerAngles = new Vector3(0,0,0);

              if(goHandGerda){
                  goHandGerda.SetActive(true);
              }
          }

          // Both Nics hands are attached to the slot 1 speaker and turned to face the same way as
          // the other slot 1 parts.
          if( target == "Nics" ) {
              goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Chara/HandNicsLeft", typeof(GameObject));
              goHandNicsLeft = (GameObject)Instantiate( goLoadPrefab, transform.position, Quaternion.Euler(Vector3.zero) );
              gameManagerObj.ajustInstantiateObj( goHandNicsLeft, goTalkPerson1, new Vector3( 0,0,0 ) );
              goHandNicsLeft.transform.eulerAngles = new Vector3(0,180,0);
              uisHandNicsLeft = (UISprite)goHandNicsLeft.GetComponent("UISprite");
              
              goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Chara/HandNicsRight", typeof(GameObject));
              goHandNicsRight = (GameObject)Instantiate( goLoadPrefab, transform.position, Quaternion.Euler(Vector3.zero) );
              gameManagerObj.ajustInstantiateObj( goHandNicsRight, goTalkPerson1, new Vector3( 0,0,0 ) );
              uisHandNicsRight = (UISprite)goHandNicsRight.GetComponent("UISprite");
              goHandNicsRight.transform.eulerAngles = new Vector3(0,180,0);
          }

        } else {
          // The Queen hand is destroyed along with the old figure, so baseChangeHand has to build
          // it again.
          if(goTalkPerson2){
            Destroy(goTalkPerson2);
            goTalkPerson2 = null;            
            Destroy(goHandQueen);
            goHandQueen = null;
          }
          goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Chara/Teacher" + size, typeof(GameObject));
          goTalkPerson2 = (GameObject)Instantiate( goLoadPrefab, transform.position, transform.rotation );
          uisTalkPerson2 = (UISprite)goTalkPerson2.GetComponent("UISprite");
          gameManagerObj.ajustInstantiateObj( goTalkPerson2, goUIPanel , new Vector3( 0,0,0 ) );
          goFace2 = goTalkPerson2.transform.FindChild("Face").gameObject;
          uisFace2 = (UISprite)goFace2.GetComponent("UISprite");
          goFaceDefalut2 = goTalkPerson2.transform.FindChild("FaceDefalut").gameObject;
          uisFaceDefalut2 = (UISprite)goFaceDefalut2.GetComponent("UISprite");
          // 素材を指定するところ
          if(size == "Small") {
              uisTalkPerson2.spriteName = "TextChara_" + target;				
              uisFaceDefalut2.spriteName = "TextChara_"+ target + "_default";
          } else {
              uisTalkPerson2.spriteName = "Chara_" + target;				
              uisFaceDefalut2.spriteName = "Chara_"+ target + "_default";
          }

          if( target == "Nics" ) {
              // Nics hands are added unless this is stage 4 with bBranchGetFlg set. Stg4Obj is
              // only read when the stage is 4, which is the one case where Start cached it.
              if( GameinfoScript.challengeStageNum != 4 || (!Stg4Obj.bBranchGetFlg) ) {
                  goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Chara/HandNicsLeft", typeof(GameObject));
                  goHandNicsLeft = (GameObject)Instantiate( goLoadPrefab, transform.position, Quaternion.Euler(Vector3.zero) );
                  gameManagerObj.ajustInstantiateObj( goHandNicsLeft, goTalkPerson2 , new Vector3( 0,0,0 ) );
                  uisHandNicsLeft = (UISprite)goHandNicsLeft.GetComponent("UISprite");
                  
                  goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Chara/HandNicsRight", typeof(GameObject));
                  goHandNicsRight = (GameObject)Instantiate( goLoadPrefab, transform.position, Quaternion.Euler(Vector3.zero) );
                  gameManagerObj.ajustInstantiateObj( goHandNicsRight, goTalkPerson2 , new Vector3( 0,0,0 ) );
                  uisHandNicsRight = (UISprite)goHandNicsRight.GetComponent("UISprite");
              }
              
              // The Queen hand is removed whenever slot 2 shows Nics.
              Destroy(goHandQueen);
              goHandQueen = null;
          }else if( target == "Queen" ) {
              // クイーンの言葉の声だったらHandNics削除
              // 10-4は対象から除外
              if( GameinfoScript.challengeStageNum != 10 || ((TempTextIndex != 31) && (TempTextIndex != 32) && (TempTextIndex != 33)) ) {
                  // When the Queen speaks, the Nics hands are removed, except on stage 10 rows 31
                  // to 33, where they stay.
                  Destroy(goHandNicsLeft);
                  goHandNicsLeft = null;
                  Destroy(goHandNicsRight);
                  goHandNicsRight = null;
              }
          }

          if(goEye2){
            Destroy(goEye2);
            goEye2 = null;
          }
		  goLoadPrefab = (GameObject)Resources.Load("Prefabs/GameSecne/Chara/Eye" + target + size, typeof(GameObject));
          goEye2 = (GameObject)Instantiate( goLoadPrefab, transform.position, Quaternion.Euler(Vector3.zero) );
          // Unlike slot 1, this eye is parented to the speaker itself.
          gameManagerObj.ajustInstantiateObj( goEye2, goTalkPerson2, new Vector3( 0,0,0 ) );
          uisaEye2 = (UISpriteAnimation)goEye2.GetComponent("UISpriteAnimation");

          // クイーンが機械状態に入った際のディマー
          if( GameinfoScript.challengeStageNum == 10 && TempTextIndex == 26 ) {
              // On stage 10 row 26, the slot 2 body, both face layers and the eye sprite are
              // dimmed to 0.45 grey.
              uisTalkPerson2.color = new Color(0.45f,0.45f,0.45f, 1.0f);
              uisFaceDefalut2.color = new Color(0.45f,0.45f,0.45f, 1.0f);
              UISprite uisSubSprite = (UISprite)goEye2.GetComponent("UISprite");
              uisFace2.color = new Color(0.45f,0.45f,0.45f, 1.0f);
              uisSubSprite.color = new Color(0.45f,0.45f,0.45f, 1.0f);
          }
        }
  }

	/// <summary>
	/// Removes only slot 1's body, face and eye, and leaves the frame, slot 2 and the text in
	/// place.
	/// </summary>
	public void destroyTalkObj() {
		Destroy(goTalkPerson1);
		goTalkPerson1 = null;
		Destroy(goFace1);
		goFace1 = null;
		Destroy(goEye1);
		goEye1 = null;
	}


    /*
	 *  CSVファイルを読み込んで、内容を返す
	 */
	private string[,] CSVLoad(TextAsset csvtext){

		// Parses the asset's whole text in one pass into a row-by-column grid.
		return SplitCsvGrid( csvtext.text );
	 }
	 
	// 対象文字列を行と列に分割する
	private string[,] SplitCsvGrid(string csvText)
	{
		// Splits on \n only, so any \r at the end of a line is left for SplitCsvLine to handle.
		string[] lines = csvText.Split("\n"[0]);

		// 一行の文字長を計る
		int width = 0;

		// The loop stops after the first line, so the grid's width comes from the first line's
		// field count alone.
		for (int i = 0; i < lines.Length; i++)
		{
            string[] row = SplitCsvLine(lines[i]);
			width = Mathf.Max(width, row.Length);
            break;
		}
		
		// 配列を初期化
		string[,] grid = new string[lines.Length -1, width - 1];

		// The grid holds one row fewer than the split lines and one column fewer than the first
		// line's width, and each row copies all of its fields but the last.
		for (int i = 0; i < lines.Length -1; i++)
		{
            string[] row = SplitCsvLine(lines[i]);
			// A field written in quotes comes back from SplitCsvLine without its outer quotes but
			// with any doubled quotes inside, and the Replace below turns each doubled pair into
			// one quote.
			for (int j = 0; j < row.Length -1; j++)
			{
				grid[i, j] = row[j];
				// 二重引用符を戻す
				grid[i, j] = grid[i, j].Replace("\"\"", "\"");
			}
		
		}

		return grid;
	}
	
	// 対象文字列を文字列列に変換する
	private string[] SplitCsvLine(string line)
	{
        // Each match is one field followed by an optional comma: an empty field just before a
        // comma or line break, a quoted field, or a bare run of other characters. With
        // ExplicitCapture only the named group x is captured, so Groups[1] holds the field text
        // without its comma or outer quotes.
        return (from System.Text.RegularExpressions.Match m in Regex.Matches(line,@"(((?<x>(?=[,\r\n]+))|""(?<x>([^""]|"""")+)""|(?<x>[^,\r\n]+)),?)",System.Text.RegularExpressions.RegexOptions.ExplicitCapture)
		         select m.Groups[1].Value).ToArray();
	}

}
