// Stand-in for the iTween plug-in (Pixelplacement) and iTweenPath. Each call adds an iTween component to the
// target that brings position, rotation, scale or colour alpha to the value asked over "time" (or at "speed"),
// after "delay", looping as "looptype" says, then sends "oncomplete" to "oncompletetarget". Easing is linear.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInQuad, easeOutQuad, easeInOutQuad, easeInSine, easeOutSine, easeInOutSine, linear, spring, punch }
	public enum LoopType { none, loop, pingPong }

	enum Kind { Move, Rotate, Scale, Fade }

	Kind kind;
	Vector3 from, to;
	Vector3[] path;
	bool orientToPath;
	float duration, delay, elapsed;
	LoopType loop;
	string onComplete;
	GameObject onCompleteTarget;
	object onCompleteParams;
	Hashtable args;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time) { MoveTo(target, Hash("position", position, "time", time)); }

	/// <summary>
	/// Only "position" and "path" are read. The plug-in also takes "x", "y", "z" and "islocal",
	/// which are ignored here, and its path moves follow a curve through the nodes, where this one
	/// runs straight between them.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		args = Lower(args);
		Vector3[] path = args["path"] as Vector3[];
		Vector3 end = path != null && path.Length > 0 ? path[path.Length - 1] : PointArg(args["position"], target.transform.position);
		Launch(target, Kind.Move, target.transform.position, end, args, path);
	}

	public static void MoveUpdate(GameObject target, Vector3 position, float time) { MoveUpdate(target, Hash("position", position, "time", time)); }

	/// <summary>Called each frame: moves part of the way to the position.</summary>
	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		args = Lower(args);
		Vector3 end = PointArg(args["position"], target.transform.position);
		target.transform.position = Vector3.Lerp(target.transform.position, end, Part(args));
	}

	/// <summary>
	/// Only "rotation" is read; the plug-in's "x", "y", "z" and "islocal" keys are ignored here.
	/// </summary>
	public static void RotateTo(GameObject target, Hashtable args)
	{
		args = Lower(args);
		object r = args["rotation"];
		Vector3 end = r is Transform t ? t.eulerAngles : r is Vector3 v ? v : target.transform.eulerAngles;
		Vector3 start = target.transform.eulerAngles;
		Launch(target, Kind.Rotate, start, start + Shortest(end - start), args, null);
	}

	public static void RotateBy(GameObject target, Vector3 amount, float time) { RotateBy(target, Hash("amount", amount, "time", time)); }

	/// <summary>Turns by the amount, given in whole turns.</summary>
	public static void RotateBy(GameObject target, Hashtable args)
	{
		args = Lower(args);
		Vector3 start = target.transform.eulerAngles;
		Launch(target, Kind.Rotate, start, start + (Vector3)args["amount"] * 360f, args, null);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time) { ScaleTo(target, Hash("scale", scale, "time", time)); }

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		args = Lower(args);
		object s = args["scale"];
		Vector3 end = s is Transform t ? t.localScale : s is Vector3 v ? v : target.transform.localScale;
		Launch(target, Kind.Scale, target.transform.localScale, end, args, null);
	}

	public static void FadeTo(GameObject target, float alpha, float time)
	{
		Launch(target, Kind.Fade, new Vector3(Alpha(target), 0f, 0f), new Vector3(alpha, 0f, 0f), Hash("time", time), null);
	}

	/// <summary>Called each frame: fades part of the way to the alpha.</summary>
	public static void FadeUpdate(GameObject target, float alpha, float time)
	{
		SetAlpha(target, Mathf.Lerp(Alpha(target), alpha, Part(Hash("time", time))));
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>()) { tween.enabled = false; Destroy(tween); }
	}

	static Hashtable Lower(Hashtable args)
	{
		Hashtable lower = new Hashtable();
		foreach (DictionaryEntry e in args) lower[e.Key.ToString().ToLowerInvariant()] = e.Value;
		return lower;
	}

	static Vector3 PointArg(object value, Vector3 fallback)
	{
		return value is Transform t ? t.position : value is Vector3 v ? v : fallback;
	}

	static float Part(Hashtable args)
	{
		float time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		return time > 0f ? Mathf.Clamp01(Time.deltaTime / time) : 1f;
	}

	static Vector3 Shortest(Vector3 d)
	{
		return new Vector3(Wrap(d.x), Wrap(d.y), Wrap(d.z));
	}

	static float Wrap(float a) { a %= 360f; return a > 180f ? a - 360f : a < -180f ? a + 360f : a; }

	static void Launch(GameObject target, Kind kind, Vector3 from, Vector3 to, Hashtable args, Vector3[] path)
	{
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.kind == kind && old.enabled && old.to.Equals(to) && Same(old.args, args)) return;
		foreach (iTween old in target.GetComponents<iTween>())
			if (old.kind == kind) { old.enabled = false; Destroy(old); }
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.from = from;
		tween.to = to;
		tween.path = path;
		tween.orientToPath = args["orienttopath"] is bool o && o;
		float length = path != null ? PathLength(from, path) : Vector3.Distance(from, to);
		tween.duration = args.ContainsKey("speed") ? length / Convert.ToSingle(args["speed"])
			: args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.delay = args.ContainsKey("delay") ? Convert.ToSingle(args["delay"]) : 0f;
		object loop = args["looptype"];
		tween.loop = loop is LoopType l ? l : loop is string s ? (LoopType)Enum.Parse(typeof(LoopType), s, true) : LoopType.none;
		// Only "oncomplete" is honoured; the plug-in's "onstart" and "onupdate" callbacks are
		// never sent here.
		tween.onComplete = args["oncomplete"] as string;
		tween.onCompleteTarget = args["oncompletetarget"] as GameObject ?? target;
		tween.onCompleteParams = args["oncompleteparams"];
	}

	/// <summary>The plug-in's conflict check: a call identical to a running tween leaves that tween going (Update usage).</summary>
	static bool Same(Hashtable a, Hashtable b)
	{
		if (a == null || a.Count != b.Count) return false;
		foreach (DictionaryEntry e in b) if (!a.ContainsKey(e.Key) || !Equals(a[e.Key], e.Value)) return false;
		return true;
	}

	static float PathLength(Vector3 start, Vector3[] path)
	{
		float length = 0f;
		foreach (Vector3 p in path) { length += Vector3.Distance(start, p); start = p; }
		return length;
	}

	void Update()
	{
		if (delay > 0f) { delay -= Time.deltaTime; return; }
		elapsed += Time.deltaTime;
		float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
		Apply(t);
		if (t < 1f) return;
		if (loop == LoopType.none)
		{
			enabled = false;
			Destroy(this);
			if (!string.IsNullOrEmpty(onComplete) && onCompleteTarget)
				onCompleteTarget.SendMessage(onComplete, onCompleteParams, SendMessageOptions.DontRequireReceiver);
			return;
		}
		elapsed = 0f;
		if (loop == LoopType.pingPong) { Vector3 swap = from; from = to; to = swap; if (path != null) Array.Reverse(path); }
	}

	void Apply(float t)
	{
		switch (kind)
		{
			case Kind.Move:
				Vector3 before = transform.position;
				transform.position = path != null ? AlongPath(t) : Vector3.Lerp(from, to, t);
				// Faces along the last frame's step; the plug-in instead looks ahead along the
				// path by its "lookahead" amount.
				if (orientToPath && transform.position != before) transform.LookAt(transform.position + (transform.position - before));
				break;
			case Kind.Rotate: transform.eulerAngles = Vector3.Lerp(from, to, t); break;
			case Kind.Scale: transform.localScale = Vector3.Lerp(from, to, t); break;
			case Kind.Fade: SetAlpha(gameObject, Mathf.Lerp(from.x, to.x, t)); break;
		}
	}

	Vector3 AlongPath(float t)
	{
		float total = PathLength(from, path), target = total * t;
		Vector3 a = from;
		foreach (Vector3 b in path)
		{
			float d = Vector3.Distance(a, b);
			if (target <= d && d > 0f) return Vector3.Lerp(a, b, target / d);
			target -= d;
			a = b;
		}
		return path.Length > 0 ? path[path.Length - 1] : from;
	}

	static float Alpha(GameObject target)
	{
		Renderer r = target.GetComponent<Renderer>() ?? target.GetComponentInChildren<Renderer>();
		return r ? r.material.color.a : 1f;
	}

	static void SetAlpha(GameObject target, float alpha)
	{
		foreach (Renderer r in target.GetComponentsInChildren<Renderer>())
		{
			Color c = r.material.color;
			c.a = alpha;
			r.material.color = c;
		}
	}
}

/// <summary>A named path of nodes, registered by name while enabled, as the plug-in's editor paths are.</summary>
public class iTweenPath : MonoBehaviour
{
	static readonly Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();

	public string pathName = "";
	public List<Vector3> nodes = new List<Vector3>();

	void OnEnable() { paths[pathName.ToLowerInvariant()] = this; }

	void OnDisable() { paths.Remove(pathName.ToLowerInvariant()); }

	public static Vector3[] GetPath(string requestedName)
	{
		if (requestedName != null && paths.TryGetValue(requestedName.ToLowerInvariant(), out iTweenPath p) && p)
			return p.nodes.ToArray();
		Debug.Log("No path with that name (" + requestedName + ") exists! Are you sure you wrote it correctly?");
		return null;
	}

	internal static void ResetStandIn() { paths.Clear(); }
}
