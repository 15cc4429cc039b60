using UnityEngine;

public class TopSceneController : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Turns on the icon ad view with index 0 before starting the full-screen ad coroutine.
		AdsManager.Instance.ImobileIconVIewSetting(true, 0);
		// Started by name, so renaming the coroutine breaks this call with no compile error.
		AdsManager.Instance.StartCoroutine("ImobileFullScreenVIew");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
