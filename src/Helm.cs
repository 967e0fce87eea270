/*
 * Spins the ship's wheel on tap with a sound, then after 4.5 s resets its rotation and accepts
 * taps again.
 */
using UnityEngine;

public class Helm : GameBehaviour {

	public AudioClip AudioHelm;
	private bool isAnimating;
	private GameObject wheel;

    private void Start() {
		wheel = transform.Find ("Wheel").gameObject;
    }

	public void WheelTap() {
		if (isAnimating) {
			return;
		}

		isAnimating = true;
		// In iTween's turn-based units, a z amount of -3 is three full turns, matching the
		// degree/360 values used elsewhere.
		iTweenExtensions.RotateBy (wheel, new Vector3(0, 0, -3), 4, 0, EaseType.linear);
		AudioSource.PlayClipAtPoint(AudioHelm, new Vector3(0, 0, 0));

		StartCoroutine (WaitThenCallback (4.5f, () => {
			// Sets rotation to the identity quaternion, not to a stored start value.
			wheel.transform.rotation = Quaternion.identity;

			isAnimating = false;
		}));
	}
}
