/*
 * On tap, raises the boy by 2 units, waves his arm while a song plays, then lowers him. At 3 s his
 * position and arm rotation are set back to the values saved in Start, and taps are accepted
 * again.
 */
using UnityEngine;

public class PirateBoy : GameBehaviour {

	public AudioClip AudioSing;
	private bool isAnimating;
	private GameObject arm;
	private Vector3 defaultBoyPosition;
	private Quaternion defaultArmRotation;

    /// <summary>
    /// Saved once, so every tap ends at the same pose whatever the relative tweens leave behind.
    /// </summary>
    private void Start() {
		arm = transform.Find ("Arm").gameObject;
		defaultBoyPosition = transform.localPosition;
		defaultArmRotation = arm.transform.localRotation;
    }

	public void WindowTap() {
		if (isAnimating) {
			return;
		}

		isAnimating = true;
		iTweenExtensions.MoveBy(gameObject, new Vector3(0, 2, 0), 0.3f, 0, EaseType.easeOutSine);

		StartCoroutine (WaitThenCallback (0.3f, () => {
			// The song starts 0.3 s in, the same span as the rise.
			AudioSource.PlayClipAtPoint(AudioSing, new Vector3(0, 0, 0));
		}));

		// Swings alternate -25 and +25 degrees, four of each, so the arm's net rotation is zero.
		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, -25f / 360), 0.3f, 0, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, 25f / 360), 0.3f, 0.35f, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, -25f / 360), 0.3f, 0.7f, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, 25f / 360), 0.3f, 1.05f, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, -25f / 360), 0.3f, 1.4f, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, 25f / 360), 0.3f, 1.75f, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, -25f / 360), 0.3f, 2.1f, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, 25f / 360), 0.3f, 2.45f, EaseType.easeOutSine);
		iTweenExtensions.MoveBy(gameObject, new Vector3(0, -2, 0), 0.4f, 2.5f, EaseType.easeOutSine);

		StartCoroutine (WaitThenCallback (3, () => {
			transform.localPosition = defaultBoyPosition;
			arm.transform.localRotation = defaultArmRotation;

			isAnimating = false;
		}));
	}
}
