// Replacement for the iTween tweening asset, with the members the scripts call. Like the asset,
// a tween is a component on its target: it waits its "delay", then moves the value to its target
// over its "time" in scaled time (linear easing for every ease type) and ends exactly on it; a
// "time" of 0 sets it at once. A tween that starts stops the running tweens of its kind on the
// same object.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring, easeOutSine, easeOutCubic, easeOutCirc, easeInOutExpo, easeOutElastic, easeInOutElastic, easeOutBounce }

	string kind;
	Hashtable args;
	float delay, duration, elapsed;
	bool running;
	Vector3 from, to;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}

	public static void RotateFrom(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args);
	}

	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, "fade", args);
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		Launch(target, "value", args);
	}

	public static void PunchScale(GameObject target, Hashtable args)
	{
		Launch(target, "punch", args);
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number("delay", 0f, args);
		tween.duration = Number("time", 1f, args);
		if (tween.delay <= 0f && target.activeInHierarchy)
			tween.Begin();
	}

	static float Number(string key, float fallback, Hashtable args)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	bool IsLocal
	{
		get { return args.ContainsKey("islocal") && (bool)args["islocal"]; }
	}

	void Begin()
	{
		foreach (Component component in gameObject.components.ToArray())
			if (component is iTween other && other != this && other.running && other.kind == kind)
				Destroy(other);
		running = true;
		from = Current();
		if (kind == "fade")
			to = new Vector3(Number("alpha", 0f, args), 0, 0);
		else if (kind == "value")
		{
			from = new Vector3(Number("from", 0f, args), 0, 0);
			to = new Vector3(Number("to", 0f, args), 0, 0);
		}
		else if (kind == "punch")
			to = from;
		else
			to = new Vector3(Number("x", from.x, args), Number("y", from.y, args), Number("z", from.z, args));
		if (kind == "rotate")
		{
			Vector3 start = to;
			to = from;
			from = start;
		}
		Step(0f);
	}

	void Update()
	{
		if (!running)
		{
			delay -= Time.deltaTime;
			if (delay <= 0f)
				Begin();
			return;
		}
		Step(Time.deltaTime);
	}

	void Step(float deltaTime)
	{
		elapsed += deltaTime;
		float t = elapsed + 0.0001f >= duration ? 1f : elapsed / duration;
		Vector3 value = new Vector3(from.x + (to.x - from.x) * t, from.y + (to.y - from.y) * t, from.z + (to.z - from.z) * t);
		if (kind == "punch")
			value.x += (float)Math.Sin(Math.PI * t) * Number("x", 0f, args);
		if (t >= 1f)
		{
			value = to;
			running = false;
			Destroy(this);
		}
		Apply(value);
	}

	Vector3 Current()
	{
		switch (kind)
		{
			case "scale":
			case "punch":
				return transform.localScale;
			case "move":
				return IsLocal ? transform.localPosition : transform.position;
			case "rotate":
				return transform.localEulerAngles;
			default:
				return new Vector3(Alpha(), 0, 0);
		}
	}

	float Alpha()
	{
		GUIText guiText = GetComponent<GUIText>();
		return guiText != null ? guiText.color.a : 1f;
	}

	void Apply(Vector3 value)
	{
		switch (kind)
		{
			case "scale":
			case "punch":
				transform.localScale = value;
				break;
			case "move":
				if (IsLocal)
					transform.localPosition = value;
				else
					transform.position = value;
				break;
			case "rotate":
				transform.localEulerAngles = value;
				break;
			case "fade":
				GUIText guiText = GetComponent<GUIText>();
				if (guiText != null)
					guiText.color.a = value.x;
				break;
			case "value":
				SendMessage((string)args["onupdate"], value.x);
				break;
		}
	}
}
