/*
 * Declares fields only: a public object slot, protected references to a manager and several scene
 * objects, a flag, and two fixed digit strings.
 */
using UnityEngine;

public class StageObj1 : MonoBehaviour {
	public GameObject goRedAll;

	public GameObject goMngObj;
	protected GameObject masterObj;
	protected GameManager gameManagerObj;
	protected GameObject goWingPen;
	protected GameObject goPaper;
	protected GameObject goPaperLoad;
	protected GameObject goBookInTrunk;
	protected bool bRedTalkFlg;
	protected GameObject zmItem1Arrow;
	protected string strLockWord = "1589";
	protected string secretWordShelf = "6425";
}
