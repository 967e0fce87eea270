/*
 * Wobbles a glass on tap. The whole object bobs vertically while its Body child tilts, and a
 * random sign mirrors both. Taps are ignored for 0.85 s.
 */
using UnityEngine;

public class Glass : GameBehaviour {

	public AudioClip audioGlass;
	private bool isShaking;
	private float dir;
	private GameObject body;

    private void Start() {
		body = transform.Find ("Body").gameObject;
    }

	public void Shake() {
		if (isShaking) {
			return;
		}
		isShaking = true;
		AudioSource.PlayClipAtPoint(audioGlass, new Vector3(0, 0, 0));

		// Rounding a value in [0, 1] gives 0 or 1, so dir is -1 or +1. For example, 0.3 rounds to
		// 0 and gives -1, which flips every offset below.
		dir = Mathf.Round (Random.Range (0.0f, 1.0f)) * 2.0f - 1.0f;

		// The moves +0.1, -0.1, +0.1, -0.1 and the tilts 8 - 16 + 8 degrees each sum to zero, so
		// the glass returns to its start pose.
		iTweenExtensions.MoveBy(gameObject, new Vector3(0, dir * 0.1f, 0), 0.2f, 0, EaseType.easeOutSine);
		iTweenExtensions.MoveBy(gameObject, new Vector3(0, dir * -0.1f, 0), 0.15f, 0.25f, EaseType.easeOutSine);
		iTweenExtensions.MoveBy(gameObject, new Vector3(0, dir * 0.1f, 0), 0.15f, 0.42f, EaseType.easeOutSine);
		iTweenExtensions.MoveBy(gameObject, new Vector3(0, dir * -0.1f, 0), 0.2f, 0.6f, EaseType.easeOutSine);

		iTweenExtensions.RotateBy(body, new Vector3(0, 0, (dir * 8) / 360), 0.2f, 0, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(body, new Vector3(0, 0, (dir * -16) / 360), 0.3f, 0.25f, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(body, new Vector3(0, 0, (dir * 8) / 360), 0.2f, 0.6f, EaseType.easeOutSine);

		StartCoroutine (WaitThenCallback (0.85f, () => {
			isShaking = false;
		}));
	}
}
