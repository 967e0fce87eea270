/*
 * Tips a balance scale toward the tapped side and back. LeftSide uses +15 degrees and RightSide
 * -15, each with its own sound. Both share Move and its 0.7 s busy lock.
 */
using UnityEngine;

public class Weight : GameBehaviour {

	public AudioClip audioLeft;
	public AudioClip audioRight;
	private GameObject arms, bowlLeft, bowlRight;
	private bool isAnimating;

    private void Start() {
		arms = transform.Find ("Arms").gameObject;
		bowlLeft = transform.Find ("Arms/Left/Bowl").gameObject;
		bowlRight = transform.Find ("Arms/Right/Bowl").gameObject;
    }

	public void LeftSide() {
		if (isAnimating) {
			return;
		}
		Move(15);
		AudioSource.PlayClipAtPoint(audioLeft, new Vector3(0, 0, 0));
	}

	public void RightSide() {
		if (isAnimating) {
			return;
		}
		Move(-15);
		AudioSource.PlayClipAtPoint(audioRight, new Vector3(0, 0, 0));
	}

	/// <summary>
	/// The arms turn by angles and back while each bowl turns the opposite way by the same amount.
	/// The bowls are children of Arms, so this cancels their inherited tilt. For 15, the arms reach
	/// +15, each bowl turns -15, and the bowls stay level in the world.
	/// </summary>
	void Move(float angles) {
		isAnimating = true;
		iTweenExtensions.RotateBy(arms, new Vector3(0, 0, angles / 360), 0.2f, 0, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(arms, new Vector3(0, 0, -angles / 360), 0.4f, 0.25f, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(bowlLeft, new Vector3(0, 0, -angles / 360), 0.2f, 0, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(bowlLeft, new Vector3(0, 0, angles / 360), 0.4f, 0.25f, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(bowlRight, new Vector3(0, 0, -angles / 360), 0.2f, 0, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(bowlRight, new Vector3(0, 0, angles / 360), 0.4f, 0.25f, EaseType.easeOutSine);

		StartCoroutine (WaitThenCallback (0.7f, () => {
			isAnimating = false;
		}));
	}
}
