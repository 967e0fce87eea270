/*
 * Slides the plate sideways and tilts its Body on tap, with a random sign choosing the direction.
 * Taps are ignored for 0.85 s.
 */
using UnityEngine;

public class Plate : GameBehaviour {

	public AudioClip audioPlate;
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
		AudioSource.PlayClipAtPoint(audioPlate, new Vector3(0, 0, 0));

		// dir is -1 or +1, from rounding a random [0, 1] value to 0 or 1.
		dir = Mathf.Round (Random.Range (0.0f, 1.0f)) * 2.0f - 1.0f;

		// The offsets -0.5 + 1 - 0.5 and the tilts 10 - 20 + 10 both sum to zero, so the plate
		// ends where it began.
		iTweenExtensions.MoveBy(gameObject, new Vector3(dir * -0.5f, 0, 0), 0.2f, 0, EaseType.easeOutSine);
		iTweenExtensions.MoveBy(gameObject, new Vector3(dir * 1, 0, 0), 0.3f, 0.25f, EaseType.easeOutSine);
		iTweenExtensions.MoveBy(gameObject, new Vector3(dir * -0.5f, 0, 0), 0.2f, 0.6f, EaseType.easeOutSine);

		iTweenExtensions.RotateBy(body, new Vector3(0, 0, (dir * 10) / 360), 0.2f, 0, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(body, new Vector3(0, 0, (dir * -20) / 360), 0.3f, 0.25f, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(body, new Vector3(0, 0, (dir * 10) / 360), 0.2f, 0.6f, EaseType.easeOutSine);

		StartCoroutine (WaitThenCallback (0.85f, () => {
			isShaking = false;
		}));
	}
}
