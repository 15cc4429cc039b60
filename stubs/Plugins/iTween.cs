// Small working replacement for iTween, the motion library: MoveTo, ScaleTo and ShakePosition,
// moving the object's values over the frames (linear easing), with delay and loop types.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, Shake }

	Kind kind;
	Hashtable args;
	float time = 1f, delay, elapsed;
	bool isLocal, running, forward = true;
	LoopType loopType = LoopType.none;
	Vector3 start, end;

	public static Hashtable Hash(params object[] pairs)
	{
		var table = new Hashtable();
		// An odd trailing item is dropped here, whereas iTween's Hash logs an error and returns
		// null for an odd count.
		for (int i = 0; i + 1 < pairs.Length; i += 2) table[((string)pairs[i]).ToLowerInvariant()] = pairs[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.Move, args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, Kind.Scale, args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, Kind.Shake, args); }

	static void Launch(GameObject target, Kind kind, Hashtable args)
	{
		if (!target) return;
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		if (args.ContainsKey("time")) tween.time = Number(args["time"]);
		if (args.ContainsKey("delay")) tween.delay = Number(args["delay"]);
		if (args.ContainsKey("islocal")) tween.isLocal = (bool)args["islocal"];
		// Only time, delay, islocal and looptype are read here. iTween's easetype and its
		// oncomplete callbacks are ignored in this stub.
		if (args.ContainsKey("looptype")) tween.loopType = (LoopType)args["looptype"];
	}

	static float Number(object o) { return System.Convert.ToSingle(o, System.Globalization.CultureInfo.InvariantCulture); }

	Vector3 Current
	{
		get { return kind == Kind.Scale ? transform.localScale : isLocal ? transform.localPosition : transform.position; }
		set
		{
			if (kind == Kind.Scale) transform.localScale = value;
			else if (isLocal) transform.localPosition = value;
			else transform.position = value;
		}
	}

	void Begin()
	{
		running = true;
		if (kind == Kind.Shake) isLocal = true;
		start = Current;
		end = start;
		if (kind == Kind.Shake) return;
		if (args.ContainsKey("x")) end.x = Number(args["x"]);
		if (args.ContainsKey("y")) end.y = Number(args["y"]);
		if (args.ContainsKey("z")) end.z = Number(args["z"]);
	}

	void Update()
	{
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay > 0f) return;
			Begin();
		}
		elapsed += Time.deltaTime;
		float t = time <= 0f ? 1f : Mathf.Lerp(0f, 1f, elapsed / time);
		if (kind == Kind.Shake)
		{
			// The shake's amount on each axis, fading out over the time, around the start.
			float fade = 1f - t;
			Vector3 amount = new Vector3(Amount("x"), Amount("y"), Amount("z")) * fade;
			Current = start + new Vector3(Random.Range(-amount.x, amount.x), Random.Range(-amount.y, amount.y), Random.Range(-amount.z, amount.z));
		}
		else Current = forward ? Vector3.Lerp(start, end, t) : Vector3.Lerp(end, start, t);
		if (t < 1f) return;
		if (kind == Kind.Shake) Current = start;
		if (loopType == LoopType.none) { Destroy(this); return; }
		if (loopType == LoopType.pingPong) forward = !forward;
		elapsed = 0f;
	}

	float Amount(string axis) { return args.ContainsKey(axis) ? Number(args[axis]) : 0f; }
}
