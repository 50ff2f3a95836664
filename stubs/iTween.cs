// Stand-in for the iTween plug-in: MoveTo, MoveFrom, ScaleTo and FadeTo as real tweens on game time.
// After the delay the value moves to its target over time, eased, and ends exactly on it; then
// oncomplete is sent to oncompletetarget, else to the tweened object. Keys are read in any case.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInQuad, easeOutQuart, easeInOutSine, easeOutBounce, easeOutElastic }

	Hashtable args;
	string kind;
	float delay, time, elapsed;
	bool begun;
	Vector3 from, to;

	public static Hashtable Hash (params object[] pairs)
	{
		Hashtable hash = new Hashtable ();
		// A trailing key with no value is dropped here; iTween itself logs an error and returns
		// null when the argument count is odd.
		for (int i = 0; i + 1 < pairs.Length; i += 2) {
			hash [pairs [i].ToString ().ToLowerInvariant ()] = pairs [i + 1];
		}
		return hash;
	}

	public static void MoveTo (GameObject target, Hashtable args)
	{
		Launch (target, args, "move");
	}

	// Jumps to the given values at once, then moves back to where it stood.
	public static void MoveFrom (GameObject target, Hashtable args)
	{
		Vector3 back = target.transform.position;
		target.transform.position = With (back, args);
		Hashtable there = (Hashtable)args.Clone ();
		there ["x"] = back.x;
		there ["y"] = back.y;
		there ["z"] = back.z;
		Launch (target, there, "move");
	}

	public static void ScaleTo (GameObject target, Hashtable args)
	{
		Launch (target, args, "scale");
	}

	public static void FadeTo (GameObject target, Hashtable args)
	{
		Launch (target, args, "fade");
	}

	static void Launch (GameObject target, Hashtable args, string kind)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.args = args;
		tween.kind = kind;
		tween.delay = Number (args, "delay", 0f);
		tween.time = Number (args, "time", 1f);
	}

	static float Number (Hashtable args, string key, float fallback)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : fallback;
	}

	static Vector3 With (Vector3 v, Hashtable args)
	{
		return new Vector3 (Number (args, "x", v.x), Number (args, "y", v.y), Number (args, "z", v.z));
	}

	Vector3 Value {
		get {
			Graphic graphic = GetComponent<Graphic> ();
			float alpha = graphic ? graphic.alpha : 1f;
			return kind == "move" ? transform.position : kind == "scale" ? transform.localScale : new Vector3 (alpha, 0f, 0f);
		}
		set {
			if (kind == "move") {
				transform.position = value;
			} else if (kind == "scale") {
				transform.localScale = value;
			} else {
				foreach (Graphic graphic in gameObject.components.OfType<Graphic> ()) {
					graphic.alpha = value.x;
				}
			}
		}
	}

	void Update ()
	{
		elapsed += Time.deltaTime;
		if (elapsed < delay) {
			return;
		}
		if (!begun) {
			begun = true;
			from = Value;
			to = kind == "fade" ? new Vector3 (Number (args, "alpha", from.x), 0f, 0f) : With (from, args);
		}
		float t = time <= 0f ? 1f : Math.Min (1f, (elapsed - delay) / time);
		// With no easetype the stub eases linearly, whereas iTween defaults to easeOutExpo. The
		// value must be an EaseType here, while iTween also accepts its name as a string.
		float e = Ease (args.ContainsKey ("easetype") ? (EaseType)args ["easetype"] : EaseType.linear, t);
		Value = new Vector3 (from.x + (to.x - from.x) * e, from.y + (to.y - from.y) * e, from.z + (to.z - from.z) * e);
		if (t >= 1f) {
			Value = to;
			Destroy (this);
			if (args.ContainsKey ("oncomplete")) {
				GameObject target = args ["oncompletetarget"] as GameObject;
				(target ?? gameObject).SendMessage ((string)args ["oncomplete"]);
			}
		}
	}

	static float Ease (EaseType ease, float t)
	{
		switch (ease) {
		case EaseType.easeInQuad:
			return t * t;
		case EaseType.easeOutQuart:
			return 1f - (float)Math.Pow (1f - t, 4);
		case EaseType.easeInOutSine:
			return (1f - (float)Math.Cos (Math.PI * t)) / 2f;
		case EaseType.easeOutElastic:
			return t >= 1f ? 1f : (float)(Math.Pow (2, -10 * t) * Math.Sin ((t * 10 - 0.75) * 2 * Math.PI / 3) + 1);
		case EaseType.easeOutBounce:
			if (t < 1f / 2.75f) {
				return 7.5625f * t * t;
			}
			if (t < 2f / 2.75f) {
				t -= 1.5f / 2.75f;
				return 7.5625f * t * t + 0.75f;
			}
			if (t < 2.5f / 2.75f) {
				t -= 2.25f / 2.75f;
				return 7.5625f * t * t + 0.9375f;
			}
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		default:
			return t;
		}
	}
}
