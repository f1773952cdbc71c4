// Stand-in for the iTween tween library: MoveTo, RotateTo, ScaleFrom, ShakePosition and ValueTo,
// each run over scaled game time by a component on the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeInOutBounce }

	string kind;
	Hashtable args;
	float duration, elapsed;
	EaseType ease;
	bool local, done;
	Vector3 from, to;

	public static Hashtable Hash(params object[] pairs)
	{
		Hashtable table = new Hashtable();
		// An odd trailing argument is dropped here without a word, whereas iTween's Hash logs an
		// error and returns null.
		for (int i = 0; i + 1 < pairs.Length; i += 2) table[pairs[i]] = pairs[i + 1];
		return table;
	}

	/// <summary>Nothing needs preparing ahead of the first tween here.</summary>
	public static void Init(GameObject target) { }

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", args); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, "value", args); }

	/// <summary>A new tween replaces a running one of the same kind on the target.</summary>
	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (Component c in target.components.ToArray())
			if (c is iTween running && running.kind == kind && kind != "value") running.Finish();
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		// Only time, easeType and islocal are read here, and x, y, z, from, to, onupdate and
		// onupdatetarget later; keys iTween also honours, such as delay, speed, oncomplete and
		// looptype, are ignored.
		tween.duration = Number(args, "time", 1);
		// With no easeType the tween is linear, whereas iTween defaults to easeOutExpo.
		tween.ease = args.ContainsKey("easeType") ? (EaseType)args["easeType"] : EaseType.linear;
		tween.local = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.Begin();
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	Vector3 Position { get { return local ? transform.localPosition : transform.position; } set { if (local) transform.localPosition = value; else transform.position = value; } }
	Vector3 Euler { get { return local ? transform.localEulerAngles : transform.eulerAngles; } set { if (local) transform.localEulerAngles = value; else transform.eulerAngles = value; } }

	void Begin()
	{
		if (kind == "move" || kind == "shake")
		{
			from = Position;
			to = kind == "move" ? new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z)) : from;
		}
		else if (kind == "rotate")
		{
			from = Euler;
			to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
		}
		else if (kind == "scale")
		{
			to = transform.localScale;
			from = new Vector3(Number(args, "x", to.x), Number(args, "y", to.y), Number(args, "z", to.z));
			transform.localScale = from;
		}
		else
		{
			from = new Vector3(Number(args, "from", 0), 0, 0);
			to = new Vector3(Number(args, "to", 0), 0, 0);
		}
	}

	void Update()
	{
		if (done || args == null) return;
		elapsed += Time.deltaTime;
		float t = duration <= 0 ? 1 : Math.Min(elapsed / duration, 1), e = Ease(t);
		if (kind == "move") Position = Lerp(from, to, e);
		else if (kind == "rotate") Euler = new Vector3(Turn(from.x, to.x, e), Turn(from.y, to.y, e), Turn(from.z, to.z, e));
		else if (kind == "scale") transform.localScale = Lerp(from, to, e);
		else if (kind == "shake")
		{
			float left = 1 - t;
			Position = from + new Vector3(UnityEngine.Random.Range(-1f, 1f) * Number(args, "x", 0) * left, UnityEngine.Random.Range(-1f, 1f) * Number(args, "y", 0) * left, 0);
		}
		else if (args["onupdatetarget"] is GameObject target && args["onupdate"] is string method)
			target.SendMessage(method, from.x + (to.x - from.x) * e);
		if (t >= 1) Finish();
	}

	void Finish()
	{
		if (kind == "shake") Position = from;
		done = true;
		Destroy(this);
	}

	static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }

	/// <summary>Turns the short way round, as iTween does for rotations.</summary>
	static float Turn(float a, float b, float t)
	{
		float d = ((b - a) % 360 + 540) % 360 - 180;
		return a + d * t;
	}

	float Ease(float t)
	{
		if (ease == EaseType.easeOutBack)
		{
			const float s = 1.70158f;
			t -= 1;
			return t * t * ((s + 1) * t + s) + 1;
		}
		if (ease == EaseType.easeInOutBounce) return t < 0.5f ? (1 - Bounce(1 - 2 * t)) / 2 : (1 + Bounce(2 * t - 1)) / 2;
		return t;
	}

	static float Bounce(float t)
	{
		if (t < 1 / 2.75f) return 7.5625f * t * t;
		if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
