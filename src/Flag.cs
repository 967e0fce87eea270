/*
 * Fades the skull out or in on tap and plays the matching sound. isShown starts true, so the first
 * tap hides it. The state flips only when the 0.6 s callback runs, and taps are ignored until
 * then.
 */
using UnityEngine;

public class Flag : GameBehaviour {

	public AudioClip AudioShow;
	public AudioClip AudioHide;
	private bool isAnimating, isShown = true;
	private GameObject skull;

    private void Start() {
		skull = transform.Find ("Flag/Skull").gameObject;
    }

	public void FlagTap() {
		if (isAnimating) {
			return;
		}

		isAnimating = true;
		if (isShown) {
			FadeTo (skull, 0.5f, 1, 0);
			AudioSource.PlayClipAtPoint(AudioHide, new Vector3(0, 0, 0));
		} else {
			FadeTo (skull, 0.5f, 0, 1);
			AudioSource.PlayClipAtPoint(AudioShow, new Vector3(0, 0, 0));
		}

		StartCoroutine (WaitThenCallback (0.6f, () => {
			isShown = !isShown;
			isAnimating = false;
		}));
	}
}
