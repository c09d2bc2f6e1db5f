// Stand-in for the iTween tween library (a plug-in that can't be had here): a small working replacement for the
// calls the scripts make. After "delay", it moves the given axes from their current value to the target over
// "time" (scaled time, linear: an easetype is accepted and not used), then sends "oncomplete" to the object.
// Keys are case-insensitive; unknown keys are ignored.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	Hashtable args;
	float delay, time, elapsed;
	Vector3 from;
	bool running;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		// This stub silently drops an odd trailing argument. iTween itself logs an error and
		// returns null.
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotate", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.delay = Number("delay", 0, args);
		tween.time = Number("time", 1, args);
	}

	static float Number(string key, float otherwise, Hashtable args) { return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise; }

	// The value tweened; a fade's alpha is its x.
	Vector3 Value
	{
		get
		{
			if (kind == "fade")
				return new Vector3(guiTexture ? guiTexture.color.a : 0, 0, 0);
			return kind == "move" ? transform.position : kind == "scale" ? transform.localScale : transform.eulerAngles;
		}
		set
		{
			if (kind == "fade" && guiTexture)
				guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, value.x);
			else if (kind == "move")
				transform.position = value;
			else if (kind == "scale")
				transform.localScale = value;
			else if (kind == "rotate")
				transform.eulerAngles = value;
		}
	}

	void Update()
	{
		delay -= Time.deltaTime;
		if (delay > 0)
			return;
		if (!running)
		{
			from = Value;
			running = true;
		}
		elapsed += Time.deltaTime;
		float share = time > 0 ? Mathf.Clamp01(elapsed / time) : 1;
		Vector3 to = kind == "fade" ? new Vector3(Number("alpha", from.x, args), 0, 0) : new Vector3(Number("x", from.x, args), Number("y", from.y, args), Number("z", from.z, args));
		Value = from + (to - from) * share;
		if (share < 1)
			return;
		Destroy(this);
		if (args.ContainsKey("oncomplete"))
			SendMessage((string)args["oncomplete"]);
	}
}
