// Stand-in for the iTween tweening plug-in and its iTweenExtensions calls: each tween is an iTween
// component on the object it changes. It starts after its delay, eases every frame and ends exactly
// on its end value at delay + time; it stops when its object is deactivated or destroyed.
using System;
using System.Collections;
using UnityEngine;

public enum EaseType { linear, spring, easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeOutSine, easeInOutSine, easeOutExpo }

public class iTween : MonoBehaviour {
	public enum EaseType { linear, spring, easeInQuad, easeOutQuad, easeInOutQuad, easeInCubic, easeOutCubic, easeOutSine, easeInOutSine, easeOutExpo }

	float startTime, delay, time;
	EaseType ease;
	Action begin;
	Action<float> step;
	bool begun, stopped;

	public static Hashtable Hash (params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>
	/// Sends "onupdate" to "onupdatetarget" each frame with the eased value from "from" to "to";
	/// the last one is exactly "to".
	/// </summary>
	public static void ValueTo (GameObject target, Hashtable args) {
		float from = Convert.ToSingle(args["from"]), to = Convert.ToSingle(args["to"]);
		GameObject receiver = (GameObject)args["onupdatetarget"];
		string message = (string)args["onupdate"];
		Add(target, Convert.ToSingle(args["time"]), 0, (EaseType)args["easetype"], null,
			p => receiver.SendMessage(message, p == 1 ? to : from + (to - from) * p));
	}

	public static void Stop (GameObject target) {
		foreach (Component component in target.components.ToArray()) {
			if (component is iTween) ((iTween)component).End();
		}
	}

	internal static void Add (GameObject go, float time, float delay, EaseType ease, Action begin, Action<float> step) {
		iTween tween = go.AddComponent<iTween>();
		tween.startTime = Time.time;
		tween.time = time;
		tween.delay = delay;
		tween.ease = ease;
		tween.begin = begin;
		tween.step = step;
	}

	void Update () {
		float elapsed = Time.time - startTime - delay;
		if (stopped || elapsed < -1e-5f) return;
		if (!begun) {
			begun = true;
			if (begin != null) begin();
		}
		float t = time <= 0 || elapsed >= time - 1e-5f ? 1 : Math.Max(0, elapsed / time);
		step(t == 1 ? 1 : Ease(t));
		if (t == 1) End();
	}

	void OnDisable () { End(); }

	void End () {
		stopped = true;
		Destroy(this);
	}

	float Ease (float t) {
		switch (ease) {
			case EaseType.spring: return 1 - (float)(Math.Cos(t * Math.PI * 2.5) * Math.Pow(1 - t, 3));
			case EaseType.easeInQuad: return t * t;
			case EaseType.easeOutQuad: return t * (2 - t);
			case EaseType.easeInOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
			case EaseType.easeInCubic: return t * t * t;
			case EaseType.easeOutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
			case EaseType.easeOutSine: return (float)Math.Sin(t * Math.PI / 2);
			case EaseType.easeInOutSine: return (float)(1 - Math.Cos(t * Math.PI)) / 2;
			case EaseType.easeOutExpo: return 1 - (float)Math.Pow(2, -10 * t);
			default: return t;
		}
	}
}

/// <summary>
/// MoveBy and RotateBy go along and about the object's own axes, RotateBy in whole turns; MoveTo
/// goes to a world position, RotateTo to local Euler degrees, ScaleTo to a local scale. No ease
/// means easeOutExpo.
/// </summary>
public static class iTweenExtensions {
	public static void MoveBy (this GameObject go, Vector3 amount, float time, float delay, EaseType ease = EaseType.easeOutExpo) {
		MoveBy(go, amount, time, delay, (iTween.EaseType)ease);
	}

	public static void MoveBy (this GameObject go, Vector3 amount, float time, float delay, iTween.EaseType ease) {
		Transform t = go.transform;
		By(go, time, delay, ease, share => t.localPosition = t.localPosition + t.localRotation * (amount * share));
	}

	public static void RotateBy (this GameObject go, Vector3 turns, float time, float delay, EaseType ease = EaseType.easeOutExpo) {
		RotateBy(go, turns, time, delay, (iTween.EaseType)ease);
	}

	public static void RotateBy (this GameObject go, Vector3 turns, float time, float delay, iTween.EaseType ease) {
		Transform t = go.transform;
		By(go, time, delay, ease, share => t.localRotation = t.localRotation * Quaternion.Euler(turns * (360 * share)));
	}

	/// <summary>
	/// Hands on each frame's share of the whole change, so tweens on the same object add up.
	/// </summary>
	static void By (GameObject go, float time, float delay, iTween.EaseType ease, Action<float> apply) {
		float done = 0;
		iTween.Add(go, time, delay, ease, null, p => {
			apply(p - done);
			done = p;
		});
	}

	public static void MoveTo (this GameObject go, Vector3 position, float time, float delay, EaseType ease = EaseType.easeOutExpo) {
		MoveTo(go, position, time, delay, (iTween.EaseType)ease);
	}

	public static void MoveTo (this GameObject go, Vector3 position, float time, float delay, iTween.EaseType ease) {
		Transform t = go.transform;
		To(go, position, time, delay, ease, () => t.position, v => t.position = v);
	}

	/// <summary>
	/// Each angle takes the shorter way round.
	/// </summary>
	public static void RotateTo (this GameObject go, Vector3 angles, float time, float delay, EaseType ease = EaseType.easeOutExpo) {
		RotateTo(go, angles, time, delay, (iTween.EaseType)ease);
	}

	public static void RotateTo (this GameObject go, Vector3 angles, float time, float delay, iTween.EaseType ease) {
		Transform t = go.transform;
		Vector3 from = t.localEulerAngles, turn = Vector3.zero;
		iTween.Add(go, time, delay, ease, () => {
			from = t.localEulerAngles;
			turn = new Vector3(Shorter(angles.x - from.x), Shorter(angles.y - from.y), Shorter(angles.z - from.z));
		}, p => t.localRotation = Quaternion.Euler(p == 1 ? angles : from + turn * p));
	}

	static float Shorter (float degrees) {
		float d = ((degrees % 360) + 540) % 360 - 180;
		return d == -180 ? 180 : d;
	}

	public static void ScaleTo (this GameObject go, Vector3 scale, float time, float delay, EaseType ease = EaseType.easeOutExpo) {
		ScaleTo(go, scale, time, delay, (iTween.EaseType)ease);
	}

	public static void ScaleTo (this GameObject go, Vector3 scale, float time, float delay, iTween.EaseType ease) {
		Transform t = go.transform;
		To(go, scale, time, delay, ease, () => t.localScale, v => t.localScale = v);
	}

	/// <summary>
	/// From the value when the tween starts to the target, exactly on it at the end.
	/// </summary>
	static void To (GameObject go, Vector3 target, float time, float delay, iTween.EaseType ease, Func<Vector3> get, Action<Vector3> set) {
		Vector3 from = get();
		iTween.Add(go, time, delay, ease, () => from = get(), p => set(p == 1 ? target : from + (target - from) * p));
	}
}
