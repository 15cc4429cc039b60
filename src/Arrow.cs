/*
 * Bobs its object 15 units below its start and back along local y, half a second each way,
 * repeating forever.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

	// Use this for initialization
	void Start () {
					
		iTween.MoveTo(gameObject, iTween.Hash("y", transform.localPosition.y - 15, "easeType", "linear", "looptype",iTween.LoopType.pingPong, "isLocal", true,"time",0.5));
	}
}
