// Small working replacement for NGUI, the UI library: only the members the game calls. Widgets
// hold their sprite, text, colour and depth; TweenAlpha fades a widget over the frames; a button
// message is sent when the host clicks its object.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;

	public float alpha
	{
		get { return color.a; }
		set { color = new Color(color.r, color.g, color.b, value); }
	}
}

public class UISprite : UIWidget
{
	public string spriteName;
	public UIAtlas atlas;
}

public class UILabel : UIWidget
{
	public string text = "";
	public int maxLineCount;
}

public class UIAtlas : MonoBehaviour
{
	public UIAtlas replacement;
}

public class UISpriteAnimation : MonoBehaviour
{
	int frame;

	void Update() { frame++; }

	/// <summary>Back to the first frame.</summary>
	public void Reset() { frame = 0; }
}

public class UIRoot : MonoBehaviour
{
	public enum Scaling { PixelPerfect, FixedSize, FixedSizeOnMobiles }

	public Scaling scalingStyle = Scaling.PixelPerfect;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;
}

/// <summary>Sends functionName to its target when clicked. A blank placeholder button has no
/// target from its prefab, so it sends to its scene's root, where the scene's scripts are.</summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		(target ? target : transform.root.gameObject).SendMessage(functionName, gameObject);
	}
}

/// <summary>Fades the widget on its object to an alpha over a duration.</summary>
public class TweenAlpha : MonoBehaviour
{
	float from, to, duration, elapsed;
	UIWidget widget;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		tween.widget = go.GetComponent<UIWidget>();
		tween.from = tween.widget ? tween.widget.alpha : 1f;
		tween.to = alpha;
		tween.duration = duration;
		tween.elapsed = 0f;
		tween.enabled = true;
		if (duration <= 0f) tween.Finish();
		return tween;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= duration) { Finish(); return; }
		if (widget) widget.alpha = Mathf.Lerp(from, to, elapsed / duration);
	}

	void Finish()
	{
		if (widget) widget.alpha = to;
		enabled = false;
	}
}

public class TweenPosition : MonoBehaviour { }

public class TweenRotation : MonoBehaviour { }
