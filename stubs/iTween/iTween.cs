// Stand-in for the iTween library: MoveTo, ScaleTo and RotateTo move a value from where it is to
// the target over the given time; a new tween of the same kind on an object replaces the running
// one. Written from how the game's scripts call it.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	string kind;
	bool isLocal;
	Vector3 from, to;
	float start, time;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "position", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, "rotation", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.kind == kind) {
				running.kind = null;
				Destroy(running);
			}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.to = (Vector3)args[kind];
		tween.time = args.ContainsKey("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.start = Time.time;
		tween.from = tween.Value;
	}

	Vector3 Value
	{
		get {
			if (kind == "scale") return transform.localScale;
			if (kind == "rotation") return isLocal ? transform.localEulerAngles : transform.eulerAngles;
			return isLocal ? transform.localPosition : transform.position;
		}
		set {
			if (kind == "scale") transform.localScale = value;
			else if (kind == "rotation" && isLocal) transform.localEulerAngles = value;
			else if (kind == "rotation") transform.eulerAngles = value;
			else if (isLocal) transform.localPosition = value;
			else transform.position = value;
		}
	}

	internal override void EngineUpdate()
	{
		if (kind == null)
			return;
		float t = time <= 0 ? 1f : (Time.time - start) / time;
		Value = Vector3.Lerp(from, to, t);
		if (t >= 1f) {
			kind = null;
			Destroy(this);
		}
	}
}
