// Replacement for iTween (the tween library): MoveTo, ScaleTo, RotateTo, RotateBy, ShakePosition, ShakeScale,
// PutOnPath, Stop, Resume, Hash, EaseType and LoopType, as the game calls them (directly or through iTweenEvent). Each tween is an iTween component on the target
// that changes its transform over "time" (or at "speed") on the engine's frames, after "delay", with the given
// "easetype" and "looptype", and when done sends "oncomplete" to "oncompletetarget" (default: the target).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		easeInQuad, easeOutQuad, easeInOutQuad,
		easeInCubic, easeOutCubic, easeInOutCubic,
		easeInQuart, easeOutQuart, easeInOutQuart,
		easeInQuint, easeOutQuint, easeInOutQuint,
		easeInSine, easeOutSine, easeInOutSine,
		easeInExpo, easeOutExpo, easeInOutExpo,
		easeInCirc, easeOutCirc, easeInOutCirc,
		linear,
		easeInBack, easeOutBack, easeInOutBack,
		easeInBounce, easeOutBounce, easeInOutBounce,
	}

	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Scale, RotateTo, RotateBy, ShakePosition, ShakeScale }

	Kind kind;
	float duration = 1f, delay, elapsed, speed, lastRealTime;
	bool started, stopped, reverse, realTime, orientToPath;
	EaseType ease = EaseType.easeOutExpo;
	LoopType loop = LoopType.none;
	string onComplete;
	GameObject onCompleteTarget;
	Hashtable args;
	Vector3 from, to, amount;
	Vector3[] path;

	/// <summary>Makes a Hashtable from name, value pairs.</summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		if (args.Length % 2 != 0)
		{
			Debug.LogError("iTween.Hash needs an even number of arguments");
			return null;
		}
		for (int i = 0; i < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateTo); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.RotateBy); }
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakePosition); }
	public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakeScale); }

	/// <summary>Stops and removes every tween on the object.</summary>
	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.stopped = true;
			Destroy(tween);
		}
	}

	/// <summary>Lets paused (disabled) tweens on the object go on.</summary>
	public static void Resume(GameObject target)
	{
		if (target == null) return;
		foreach (iTween tween in target.GetComponents<iTween>())
			tween.enabled = true;
	}

	/// <summary>Puts the object at the given fraction (0..1) along a curve through the path's points.</summary>
	public static void PutOnPath(GameObject target, Vector3[] path, float percent)
	{
		if (target == null || path == null || path.Length == 0) return;
		target.transform.position = PointOnPath(path, percent);
	}

	static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		if (target == null || args == null) return;
		// A new tween of the same kind replaces the running one, as two cannot drive one value.
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.kind == kind && !old.stopped)
			{
				old.stopped = true;
				Destroy(old);
			}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.Read();
	}

	void Read()
	{
		if (args.Contains("time")) duration = ToFloat(args["time"]);
		if (args.Contains("speed")) speed = ToFloat(args["speed"]);
		if (args.Contains("delay")) delay = ToFloat(args["delay"]);
		if (args.Contains("easetype"))
		{
			object e = args["easetype"];
			ease = e is string ? (EaseType)Enum.Parse(typeof(EaseType), (string)e, true) : (EaseType)e;
		}
		if (args.Contains("looptype"))
		{
			object l = args["looptype"];
			loop = l is string ? (LoopType)Enum.Parse(typeof(LoopType), (string)l, true) : (LoopType)l;
		}
		if (args.Contains("oncomplete")) onComplete = (string)args["oncomplete"];
		onCompleteTarget = args.Contains("oncompletetarget") ? (GameObject)args["oncompletetarget"] : gameObject;
		realTime = args.Contains("ignoretimescale") && (bool)args["ignoretimescale"];
		orientToPath = args.Contains("orienttopath") && (bool)args["orienttopath"];
		if (kind == Kind.ShakePosition || kind == Kind.ShakeScale)
			ease = EaseType.linear;
		lastRealTime = Time.realtimeSinceStartup;
	}

	static float ToFloat(object value) { return Convert.ToSingle(value); }

	static Vector3 ToVector(object value)
	{
		if (value is Transform) return ((Transform)value).position;
		return (Vector3)value;
	}

	/// <summary>Reads "x", "y", "z" (or a whole vector under the given key) over the current value.</summary>
	Vector3 ReadVector(string key, Vector3 current)
	{
		if (args.Contains(key)) return ToVector(args[key]);
		if (args.Contains("x")) current.x = ToFloat(args["x"]);
		if (args.Contains("y")) current.y = ToFloat(args["y"]);
		if (args.Contains("z")) current.z = ToFloat(args["z"]);
		return current;
	}

	// Takes the start values when the delay is over, as the object may have moved meanwhile.
	void Begin()
	{
		started = true;
		Transform t = transform;
		switch (kind)
		{
		case Kind.Move:
			from = t.position;
			if (args.Contains("path"))
			{
				object p = args["path"];
				Vector3[] nodes;
				if (p is Transform[])
				{
					Transform[] ts = (Transform[])p;
					nodes = new Vector3[ts.Length];
					for (int i = 0; i < ts.Length; i++) nodes[i] = ts[i].position;
				}
				else nodes = (Vector3[])p;
				// The object first travels to the path's start when it is not already there.
				if (nodes.Length > 0 && nodes[0] != from)
				{
					path = new Vector3[nodes.Length + 1];
					path[0] = from;
					nodes.CopyTo(path, 1);
				}
				else path = (Vector3[])nodes.Clone();
				to = path[path.Length - 1];
			}
			else to = ReadVector("position", from);
			break;
		case Kind.Scale:
			from = t.localScale;
			to = ReadVector("scale", from);
			break;
		case Kind.RotateTo:
			from = t.eulerAngles;
			to = ReadVector("rotation", from);
			// Each angle turns the short way round.
			to = from + new Vector3(Mathf.DeltaAngle(from.x, to.x), Mathf.DeltaAngle(from.y, to.y), Mathf.DeltaAngle(from.z, to.z));
			break;
		case Kind.RotateBy:
			// The amount is in whole turns.
			from = t.localEulerAngles;
			to = from + ReadVector("amount", Vector3.zero) * 360f;
			break;
		case Kind.ShakePosition:
			from = to = t.position;
			amount = ReadVector("amount", Vector3.zero);
			break;
		case Kind.ShakeScale:
			from = to = t.localScale;
			amount = ReadVector("amount", Vector3.zero);
			break;
		}
		if (speed > 0f)
		{
			float distance = path != null ? PathLength(path) : Vector3.Distance(from, to);
			duration = distance / speed;
		}
	}

	void Update()
	{
		if (stopped) return;
		float now = Time.realtimeSinceStartup;
		float dt = realTime ? now - lastRealTime : Time.deltaTime;
		lastRealTime = now;
		elapsed += dt;
		if (!started)
		{
			if (elapsed < delay) return;
			elapsed -= delay;
			Begin();
		}
		float linear = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		Apply(linear);
		if (linear < 1f) return;

		switch (loop)
		{
		case LoopType.loop:
			elapsed = 0f;
			Apply(0f);
			break;
		case LoopType.pingPong:
			elapsed = 0f;
			reverse = !reverse;
			break;
		default:
			stopped = true;
			Destroy(this);
			if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget != null)
				onCompleteTarget.SendMessage(onComplete);
			break;
		}
	}

	void Apply(float linear)
	{
		float t = Ease(ease, reverse ? 1f - linear : linear);
		Transform tr = transform;
		switch (kind)
		{
		case Kind.Move:
			if (path != null)
			{
				Vector3 pos = PointOnPath(path, t);
				if (orientToPath)
				{
					Vector3 ahead = PointOnPath(path, Mathf.Min(1f, t + 0.01f)) - pos;
					if (ahead.sqrMagnitude > 0f) tr.rotation = Quaternion.LookRotation(ahead);
				}
				tr.position = pos;
			}
			else tr.position = from + (to - from) * t;
			break;
		case Kind.Scale:
			tr.localScale = from + (to - from) * t;
			break;
		case Kind.RotateTo:
			tr.eulerAngles = from + (to - from) * t;
			break;
		case Kind.RotateBy:
			tr.localEulerAngles = from + (to - from) * t;
			break;
		case Kind.ShakePosition:
			tr.position = linear < 1f ? from + Shake(1f - t) : from;
			break;
		case Kind.ShakeScale:
			tr.localScale = linear < 1f ? from + Shake(1f - t) : from;
			break;
		}
	}

	// A random offset within the amount, shrinking as the shake runs out.
	Vector3 Shake(float strength)
	{
		return new Vector3(amount.x * UnityEngine.Random.Range(-1f, 1f), amount.y * UnityEngine.Random.Range(-1f, 1f),
			amount.z * UnityEngine.Random.Range(-1f, 1f)) * strength;
	}

	/// <summary>Eased fraction: each curve family is written as its ease-in; ease-out and in-out mirror it.</summary>
	static float Ease(EaseType type, float t)
	{
		if (type == EaseType.linear) return t;
		int family = (int)type / 3, mode = (int)type % 3;
		if (type > EaseType.linear) { family = ((int)type - 1) / 3; mode = ((int)type - 1) % 3; }
		if (mode == 0) return EaseIn(family, t);
		if (mode == 1) return 1f - EaseIn(family, 1f - t);
		return t < 0.5f ? EaseIn(family, 2f * t) * 0.5f : 1f - EaseIn(family, 2f - 2f * t) * 0.5f;
	}

	static float EaseIn(int family, float t)
	{
		switch (family)
		{
		case 0: return t * t;
		case 1: return t * t * t;
		case 2: return t * t * t * t;
		case 3: return t * t * t * t * t;
		case 4: return 1f - Mathf.Cos(t * Mathf.PI / 2f);
		case 5: return t <= 0f ? 0f : Mathf.Pow(2f, 10f * (t - 1f));
		case 6: return 1f - Mathf.Sqrt(1f - t * t);
		case 7: return t * t * (2.70158f * t - 1.70158f);
		case 8: return 1f - BounceOut(1f - t);
		default: return t;
		}
	}

	static float BounceOut(float t)
	{
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}

	/// <summary>Catmull-Rom curve through every point; the ends are extended by mirroring their neighbours.</summary>
	static Vector3 PointOnPath(Vector3[] p, float percent)
	{
		int n = p.Length;
		if (n == 1) return p[0];
		percent = Mathf.Clamp01(percent);
		int segments = n - 1;
		int i = Mathf.Min(Mathf.FloorToInt(percent * segments), segments - 1);
		float u = percent * segments - i;
		Vector3 a = i > 0 ? p[i - 1] : p[0] + (p[0] - p[1]);
		Vector3 b = p[i], c = p[i + 1];
		Vector3 d = i + 2 < n ? p[i + 2] : p[n - 1] + (p[n - 1] - p[n - 2]);
		return 0.5f * ((2f * b) + (c - a) * u + (2f * a - 5f * b + 4f * c - d) * (u * u) + (3f * b - a - 3f * c + d) * (u * u * u));
	}

	static float PathLength(Vector3[] p)
	{
		const int steps = 20;
		float length = 0f;
		Vector3 prev = PointOnPath(p, 0f);
		int count = steps * (p.Length - 1);
		for (int i = 1; i <= count; i++)
		{
			Vector3 next = PointOnPath(p, (float)i / count);
			length += Vector3.Distance(prev, next);
			prev = next;
		}
		return length;
	}
}
