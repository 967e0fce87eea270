/*
 * Wiggles the tool on tap by rotating the object itself through -10, +16 and -6 degrees. A random
 * sign mirrors the turns, which sum to zero, and taps are blocked for 0.85 s.
 */
using UnityEngine;

public class KitchenTool : GameBehaviour {

	public AudioClip audioTool;
	private bool isShaking;
	private float dir;

	public void Shake() {
		if (isShaking) {
			return;
		}

		isShaking = true;
		AudioSource.PlayClipAtPoint(audioTool, new Vector3(0, 0, 0));

		// Yields -1 or +1: a random value in [0, 1] rounds to 0 or 1, and times 2 minus 1 maps
		// that to -1 or +1.
		dir = Mathf.Round (Random.Range (0.0f, 1.0f)) * 2.0f - 1.0f;

		iTweenExtensions.RotateBy(gameObject, new Vector3(0, 0, (dir * -10) / 360), 0.2f, 0, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(gameObject, new Vector3(0, 0, (dir * 16) / 360), 0.3f, 0.25f, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(gameObject, new Vector3(0, 0, (dir * -6) / 360), 0.2f, 0.6f, EaseType.easeOutSine);

		StartCoroutine (WaitThenCallback (0.85f, () => {
			isShaking = false;
		}));
	}
}
