// Plain stand-in for the ad service wrapper: it shows no ad and prints what it was asked.
using System.Collections;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static AdsManager Instance { get; private set; }

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void ImobileIconVIewSetting(bool show, int index)
	{
		Debug.Log("Ads: icon view " + (show ? "on" : "off") + " " + index);
	}

	IEnumerator ImobileFullScreenVIew()
	{
		Debug.Log("Ads: full screen");
		yield break;
	}
}
