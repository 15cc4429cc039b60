/*
 * Each frame after Awake, puts the sibling UIRoot into fixed-size scaling with a manual height
 * derived from manualWidth, manualHeight and the screen, then widens its height limits. The ratio
 * property is 1 until Awake finds a UIRoot.
 */
using UnityEngine;

public class NGUIUtilScalableUIRoot : MonoBehaviour {
	private UIRoot uiRoot_ = null;

	public int manualWidth = 640;
	public int manualHeight = 960;

	public float ratio{
		get{
			if(uiRoot_ == null){
				return 1.0f;
			}

			return (float)Screen.height / (float)uiRoot_.manualHeight;
		}
	}

	// Use this for initialization
	void Awake () {
		uiRoot_ = GetComponent<UIRoot>();
	}
	
	// Update is called once per frame
	void Update () {
		if(uiRoot_ == null
		   || manualWidth <= 0 || manualHeight <= 0) return;

		// width가 height보다 긴 기형적인 비율을 대비하여 보정한다.
		int scaledManualHeight = manualHeight;
		// With 640x960 on a 1080x2160 screen, ratio = 2160*640/(1080*960) = 1.333, so the height
		// becomes 1280. The visible width then stays 640.
		float ratio = (float)(Screen.height * manualWidth) / (float)(Screen.width * manualHeight);
		if(ratio > 1.0f){
			scaledManualHeight = (int)((float)scaledManualHeight * ratio);
		}

		if(uiRoot_.scalingStyle != UIRoot.Scaling.FixedSize){
			uiRoot_.scalingStyle = UIRoot.Scaling.FixedSize;
		}

		if(uiRoot_.manualHeight != scaledManualHeight){
			uiRoot_.manualHeight = scaledManualHeight;
		}

		if(uiRoot_.minimumHeight > 1){
			uiRoot_.minimumHeight = 1;
		}

		if(uiRoot_.maximumHeight < int.MaxValue){
			uiRoot_.maximumHeight = int.MaxValue;
		}
	}// Update()
}// end class NGUIUtilScalableUIRoot
