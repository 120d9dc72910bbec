// Replacement for the iTween tweening library: a small working version with only what the
// scripts call. Each tween is a component on its object, moved on in Update.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutBack, easeOutCirc, easeOutSine, easeInExpo, easeOutExpo }
	public enum LoopType { none, loop, pingPong }

	static List<iTween> tweens = new List<iTween>();
	string kind;
	float time, delay, elapsed;
	EaseType ease;
	LoopType loop;
	bool running, reverse;
	Vector3[] points;
	Func<Vector3[]> begin;
	Action<Vector3> apply;

	// Keys are matched without case.
	public static Hashtable Hash(params object[] args) {
		Hashtable table = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// To a position, along a path or on single axes (x, y, z), in world or local space (islocal).
	public static void MoveTo(GameObject target, Hashtable args) {
		Transform t = target.transform;
		bool local = args["islocal"] is true;
		Launch(target, "move", args, () => {
			Vector3 from = local ? t.localPosition : t.position;
			if (args["path"] is Vector3[] path)
				return path.Prepend(from).ToArray();
			return new[] { from, Axes(args, args["position"] is Vector3 to ? to : from) };
		}, v => { if (local) t.localPosition = v; else t.position = v; });
	}

	public static void ScaleFrom(GameObject target, Hashtable args) {
		Transform t = target.transform;
		Launch(target, "scale", args, () => new[] { (Vector3)args["scale"], t.localScale }, v => t.localScale = v);
	}

	public static void RotateTo(GameObject target, Hashtable args) {
		Transform t = target.transform;
		Launch(target, "rotate", args, () => new[] { t.localEulerAngles, Axes(args, t.localEulerAngles) }, v => t.localEulerAngles = v);
	}

	// By whole turns: each axis value is multiplied by 360 degrees.
	public static void RotateBy(GameObject target, Hashtable args) {
		Transform t = target.transform;
		Launch(target, "rotate", args, () => new[] { t.localEulerAngles, t.localEulerAngles + Axes(args, Vector3.zero) * 360 }, v => t.localEulerAngles = v);
	}

	// The alpha of the GUITextures of the object and its children.
	public static void FadeTo(GameObject target, Hashtable args) {
		List<GUITexture> textures = new List<GUITexture>();
		Collect(target.transform, textures);
		if (textures.Count == 0)
			return;
		Launch(target, "fade", args, () => new[] { new Vector3(textures[0].color.a, 0), new Vector3(Number(args["alpha"]), 0) }, v => {
			foreach (GUITexture texture in textures) {
				Color c = texture.color;
				c.a = v.x;
				texture.color = c;
			}
		});
	}

	// Sends each frame's value to onupdate on onupdatetarget: an int when from and to are ints.
	public static void ValueTo(GameObject target, Hashtable args) {
		GameObject receiver = args["onupdatetarget"] as GameObject ?? target;
		bool whole = args["from"] is int && args["to"] is int;
		Launch(target, "value", args, () => new[] { new Vector3(Number(args["from"]), 0), new Vector3(Number(args["to"]), 0) },
			v => receiver.SendMessage((string)args["onupdate"], whole ? (object)(int)Math.Round(v.x) : v.x));
	}

	public static void Stop(GameObject target) {
		foreach (iTween tween in tweens.Where(t => t && t.gameObject == target).ToList())
			tween.End();
	}

	static void Launch(GameObject target, string kind, Hashtable args, Func<Vector3[]> begin, Action<Vector3> apply) {
		tweens.RemoveAll(t => !t);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.begin = begin;
		tween.apply = apply;
		tween.time = args.ContainsKey("time") ? Number(args["time"]) : 1;
		tween.delay = args.ContainsKey("delay") ? Number(args["delay"]) : 0;
		object ease = args["easetype"];
		tween.ease = ease is EaseType e ? e : ease is string name && Enum.TryParse(name, true, out e) ? e : EaseType.linear;
		tween.loop = args["looptype"] is LoopType loop ? loop : LoopType.none;
		tweens.Add(tween);
	}

	void Update() {
		elapsed += Time.deltaTime;
		if (!running) {
			if (elapsed < delay)
				return;
			elapsed -= delay;
			running = true;
			// A tween of the same kind already running on the object gives way to this one.
			foreach (iTween other in tweens.Where(t => t && t != this && t.running && t.gameObject == gameObject && t.kind == kind).ToList())
				other.End();
			points = begin();
		}
		float done = time > 0 ? Math.Min(1, elapsed / time) : 1;
		apply(At(Ease(reverse ? 1 - done : done)));
		if (done < 1)
			return;
		elapsed = 0;
		if (loop == LoopType.none)
			End();
		else if (loop == LoopType.pingPong)
			reverse = !reverse;
	}

	void End() {
		enabled = false;
		tweens.Remove(this);
		Destroy(this);
	}

	float Ease(float t) {
		switch (ease) {
			case EaseType.easeOutBack: t -= 1; return t * t * (2.70158f * t + 1.70158f) + 1;
			case EaseType.easeOutCirc: t -= 1; return (float)Math.Sqrt(1 - t * t);
			case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeInExpo: return (float)Math.Pow(2, 10 * (t - 1));
			case EaseType.easeOutExpo: return t == 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
			default: return t;
		}
	}

	// The point at a share of the way along the points; past either end along the end segment.
	Vector3 At(float share) {
		float total = 0;
		for (int i = 1; i < points.Length; i++)
			total += Vector3.Distance(points[i - 1], points[i]);
		float distance = share * total;
		for (int i = 1; i < points.Length; i++) {
			float length = Vector3.Distance(points[i - 1], points[i]);
			if (distance <= length || i == points.Length - 1)
				return length == 0 ? points[i] : points[i - 1] + (points[i] - points[i - 1]) * (distance / length);
			distance -= length;
		}
		return points[0];
	}

	static Vector3 Axes(Hashtable args, Vector3 v) {
		if (args.ContainsKey("x")) v.x = Number(args["x"]);
		if (args.ContainsKey("y")) v.y = Number(args["y"]);
		if (args.ContainsKey("z")) v.z = Number(args["z"]);
		return v;
	}

	// Ints and doubles are taken as floats.
	static float Number(object value) => Convert.ToSingle(value);

	static void Collect(Transform t, List<GUITexture> textures) {
		if (t.GetComponent<GUITexture>() != null)
			textures.Add(t.GetComponent<GUITexture>());
		foreach (Transform child in t)
			Collect(child, textures);
	}
}
