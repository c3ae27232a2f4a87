// Stand-in for the iTween plug-in: real tweens of position, scale, rotation, alpha and colour,
// stepped each frame by a component on the tweened object; at the end the oncomplete message goes to
// its target (the tweened object by default).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>
	/// Only these two ease types exist here; iTween has many more.
	/// </summary>
	public enum EaseType { linear, easeOutExpo }

	enum Kind { Position, Scale, Rotation, Color }

	Kind kind;
	bool isLocal, ignoreTimeScale, reverse, started;
	string tweenName;
	float time = 1, delay, elapsed;
	EaseType easeType;
	string onComplete;
	GameObject onCompleteTarget;
	Vector3 from, to;
	Color fromColor, toColor;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Position, false, false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Position, true, false); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false, false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, true, false); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotation, false, false); }
	public static void RotateFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotation, true, false); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotation, false, true); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Color, false, false); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Color, true, false); }
	public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Color, false, false); }
	public static void ColorFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Color, true, false); }

	static float Number(Hashtable args, string key, float fallback) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback; }

	static void Launch(GameObject target, Hashtable args, Kind kind, bool reverse, bool by)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.ignoreTimeScale = args.ContainsKey("ignoretimescale") && (bool)args["ignoretimescale"];
		tween.time = Number(args, "time", 1);
		tween.delay = Number(args, "delay", 0);
		tween.easeType = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween.onComplete = args["oncomplete"] as string;
		tween.onCompleteTarget = args.ContainsKey("oncompletetarget") ? (GameObject)args["oncompletetarget"] : target;
		tween.tweenName = args["name"] as string;
		tween.reverse = reverse;
		if (kind == Kind.Color)
		{
			Color current = target.renderer != null ? target.renderer.material.color : Color.white;
			Color given = args.ContainsKey("color") ? (Color)args["color"] : current;
			if (args.ContainsKey("alpha")) given.a = Number(args, "alpha", 1);
			tween.fromColor = reverse ? given : current;
			tween.toColor = reverse ? current : given;
			if (reverse) tween.Apply(0);
			return;
		}
		Vector3 now = tween.Read();
		// Only the x, y and z keys are read; whole-vector arguments that iTween also takes, such
		// as position or amount, are ignored here.
		Vector3 goal = new Vector3(Number(args, "x", by ? 0 : now.x), Number(args, "y", by ? 0 : now.y), Number(args, "z", by ? 0 : now.z));
		if (by) goal = now + goal * 360;
		tween.from = reverse ? goal : now;
		tween.to = reverse ? now : goal;
		if (reverse) tween.Apply(0);
	}

	Vector3 Read()
	{
		Transform t = transform;
		switch (kind)
		{
			case Kind.Position: return isLocal ? t.localPosition : t.position;
			case Kind.Scale: return t.localScale;
			default: return isLocal ? t.localEulerAngles : t.eulerAngles;
		}
	}

	void Apply(float fraction)
	{
		float e = easeType == EaseType.easeOutExpo ? (fraction >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * fraction)) : fraction;
		Vector3 v = from + (to - from) * e;
		Transform t = transform;
		switch (kind)
		{
			case Kind.Position: if (isLocal) t.localPosition = v; else t.position = v; break;
			case Kind.Scale: t.localScale = v; break;
			case Kind.Rotation: if (isLocal) t.localEulerAngles = v; else t.eulerAngles = v; break;
			case Kind.Color: if (renderer != null) renderer.material.color = Color.Lerp(fromColor, toColor, e); break;
		}
	}

	void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (delay > 0) { delay -= dt; return; }
		// A tween to a value starts from where the object is once its delay has run.
		if (!started && !reverse)
		{
			if (kind == Kind.Color) fromColor = renderer != null ? renderer.material.color : Color.white;
			else from = Read();
		}
		started = true;
		elapsed += dt;
		Apply(time <= 0 ? 1 : Mathf.Clamp01(elapsed / time));
		if (elapsed < time) return;
		Destroy(this);
		if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget != null) onCompleteTarget.SendMessage(onComplete);
	}
}
