/*
 * Plays the parrot's Wave animation on tap and sounds the call 0.3 s in. At 2.3 s it switches back
 * to Idle and re-enables taps.
 */
using UnityEngine;

public class Parrot : GameBehaviour {

	public AudioClip AudioParrot;
	private bool isAnimating;
	private tk2dSpriteAnimator body;

    private void Start() {
		body = transform.Find ("Body").GetComponent<tk2dSpriteAnimator>();
    }

	public void WindowTap() {
		if (isAnimating) {
			return;
		}

		isAnimating = true;
		body.Play ("Wave");
		
		StartCoroutine (WaitThenCallback (0.3f, () => {
			AudioSource.PlayClipAtPoint(AudioParrot, new Vector3(0, 0, 0));
		}));

		StartCoroutine (WaitThenCallback (2.3f, () => {
			body.Play ("Idle");

			isAnimating = false;
		}));
	}
}
