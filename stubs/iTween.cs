// Stand-in for the iTween tweening library: ScaleTo, MoveTo, RotateTo, RotateAdd and the camera
// fade really tween over "time" (default 1 s) after "delay", with the named ease, then send the
// "oncomplete" message to "oncompletetarget" (default the tweened object). A tween is a component
// on its object. A new tween of the same kind replaces the running one, unless it asks for the same.
// The camera fade tweens the alpha of an Image on the fade object; nothing is drawn.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// In this stub the tween's state lives on an iTween component that Launch adds to the tweened
/// object, and Update drives it each frame until it is done.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutCubic, easeInOutBack, easeOutBounce }

	public static GameObject cameraFade;

	string kind;
	Hashtable args;
	Func<Action<float>> prepare;
	Action<float> apply;
	float elapsed, delay, time;
	EaseType ease;
	bool done;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args, () =>
		{
			Vector3 from = target.transform.localScale, to = (Vector3)args["scale"];
			return t => target.transform.localScale = from + (to - from) * t;
		});
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args, () =>
		{
			Vector3 from = target.transform.position;
			Vector3 to = new Vector3(Number(args, "x", from.x), Number(args, "y", from.y), Number(args, "z", from.z));
			return t => target.transform.position = from + (to - from) * t;
		});
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args, () =>
		{
			Quaternion from = target.transform.rotation;
			// An axis left out of args becomes 0 here, unlike iTween's RotateTo, which keeps the
			// object's current angle on that axis.
			Quaternion to = Quaternion.Euler(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
			return t => target.transform.rotation = Quaternion.Slerp(from, to, t);
		});
	}

	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Launch(target, "rotate", args, () =>
		{
			Quaternion from = target.transform.rotation;
			Vector3 amount = (Vector3)args["amount"];
			return t => target.transform.rotation = from * Quaternion.Euler(amount.x * t, amount.y * t, amount.z * t);
		});
	}

	public static GameObject CameraFadeAdd()
	{
		if (cameraFade == null)
		{
			cameraFade = new GameObject("iTween Camera Fade");
			cameraFade.AddComponent<Image>().color = new Color(0, 0, 0, 0);
		}
		return cameraFade;
	}

	// From the given amount of black back to none.
	public static void CameraFadeFrom(float amount, float time) { CameraFadeFrom(Hash("amount", amount, "time", time)); }
	public static void CameraFadeFrom(Hashtable args) { Fade(args, Number(args, "amount", 1), 0); }
	public static void CameraFadeTo(Hashtable args) { Fade(args, -1, Number(args, "amount", 1)); }

	static void Fade(Hashtable args, float from, float to)
	{
		if (cameraFade == null) return;
		Image image = cameraFade.GetComponent<Image>();
		Launch(cameraFade, "fade", args, () =>
		{
			float start = from < 0 ? image.color.a : from;
			return t => image.color = new Color(0, 0, 0, start + (to - start) * t);
		});
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	static void Launch(GameObject target, string kind, Hashtable args, Func<Action<float>> prepare)
	{
		foreach (Component c in target.components.ToArray())
		{
			iTween running = c as iTween;
			if (running == null || running.done || running.kind != kind) continue;
			if (Same(running.args, args)) return;
			running.done = true;
			Destroy(running);
		}
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.prepare = prepare;
		tween.delay = Number(args, "delay", 0);
		tween.time = Number(args, "time", 1);
		object named = args["easetype"];
		// With no easetype given this stub eases linearly, unlike iTween, whose default ease is
		// easeOutExpo; the stub's EaseType holds only four names, so any other name makes
		// Enum.Parse throw here.
		tween.ease = named is EaseType ? (EaseType)named : named is string ? (EaseType)Enum.Parse(typeof(EaseType), (string)named) : EaseType.linear;
	}

	static bool Same(Hashtable a, Hashtable b)
	{
		if (a.Count != b.Count) return false;
		foreach (DictionaryEntry e in a)
			if (!b.ContainsKey(e.Key) || !Equals(e.Value, b[e.Key])) return false;
		return true;
	}

	void Update()
	{
		if (done) return;
		elapsed += Time.deltaTime;
		if (elapsed < delay) return;
		if (apply == null) apply = prepare();
		float t = time <= 0 ? 1 : Mathf.Clamp01((elapsed - delay) / time);
		apply(Ease(t));
		if (t < 1) return;
		done = true;
		Destroy(this);
		GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
		if (args["oncomplete"] is string) receiver.SendMessage((string)args["oncomplete"]);
	}

	float Ease(float t)
	{
		switch (ease)
		{
			case EaseType.easeInOutCubic:
				return t < 0.5f ? 4 * t * t * t : 1 - MathF.Pow(-2 * t + 2, 3) / 2;
			case EaseType.easeInOutBack:
				const float c = 1.70158f * 1.525f;
				return t < 0.5f
					? MathF.Pow(2 * t, 2) * ((c + 1) * 2 * t - c) / 2
					: (MathF.Pow(2 * t - 2, 2) * ((c + 1) * (t * 2 - 2) + c) + 2) / 2;
			case EaseType.easeOutBounce:
				const float n = 7.5625f, d = 2.75f;
				if (t < 1 / d) return n * t * t;
				if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
				if (t < 2.5f / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
				t -= 2.625f / d;
				return n * t * t + 0.984375f;
		}
		return t;
	}
}
