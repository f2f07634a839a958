// Stand-in for iTween, the tweening library: MoveBy and RotateBy really tween their object by the
// amounts given, with the ease types, the pingPong loop and the delay that the samples pass.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 amount;
	bool rotate;
	float duration = 1f, delay, elapsed;
	string easeType = "easeOutExpo", loopType = "none";
	bool backward, finished;
	Vector3 startPosition;
	Quaternion startRotation;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable (StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2)
			table [args [i]] = args [i + 1];
		return table;
	}

	/// <summary>Moves by x, y, z units along the object's own axes.</summary>
	public static void MoveBy (GameObject target, Hashtable args) { Launch (target, args, false); }

	/// <summary>Turns by x, y, z full turns.</summary>
	public static void RotateBy (GameObject target, Hashtable args) { Launch (target, args, true); }

	static float Get (Hashtable args, string key, float fallback)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args [key]) : fallback;
	}

	static void Launch (GameObject target, Hashtable args, bool rotate)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.rotate = rotate;
		tween.amount = new Vector3 (Get (args, "x", 0), Get (args, "y", 0), Get (args, "z", 0));
		tween.duration = Get (args, "time", 1f);
		tween.delay = Get (args, "delay", 0f);
		tween.easeType = (string)args ["easetype"] ?? tween.easeType;
		tween.loopType = (string)args ["looptype"] ?? tween.loopType;
		tween.startPosition = target.transform.localPosition;
		tween.startRotation = target.transform.localRotation;
	}

	void Update ()
	{
		if (finished)
			return;
		if (delay > 0f) {
			delay -= Time.deltaTime;
			return;
		}
		elapsed += Time.deltaTime;
		if (elapsed >= duration) {
			Apply (backward ? 0f : 1f);
			elapsed -= duration;
			if (loopType == "pingPong")
				backward = !backward;
			else if (loopType == "loop")
				Apply (0f);
			else
				finished = true;
			return;
		}
		float t = Ease (elapsed / duration);
		Apply (backward ? 1f - t : t);
	}

	void Apply (float t)
	{
		if (rotate)
			transform.localRotation = startRotation * Quaternion.Euler (amount * 360f * t);
		else
			transform.localPosition = startPosition + startRotation * (amount * t);
	}

	float Ease (float t)
	{
		switch (easeType) {
		case "linear":
			return t;
		case "easeInOutExpo":
			if (t <= 0f || t >= 1f)
				return t;
			return t < 0.5f ? (float)Math.Pow (2, 20 * t - 10) / 2f : (2f - (float)Math.Pow (2, -20 * t + 10)) / 2f;
		case "easeInOutBack":
			const float s = 1.70158f * 1.525f;
			return t < 0.5f
				? (float)(Math.Pow (2 * t, 2) * ((s + 1) * 2 * t - s)) / 2f
				: (float)(Math.Pow (2 * t - 2, 2) * ((s + 1) * (t * 2 - 2) + s) + 2) / 2f;
		default:
			// easeOutExpo, iTween's default.
			return t >= 1f ? 1f : 1f - (float)Math.Pow (2, -10 * t);
		}
	}
}
