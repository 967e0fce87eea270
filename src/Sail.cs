/*
 * Shows sea creatures behind a sail. One tap opens the sail and fades the current animal in after
 * 0.8 s. The next tap fades it out, closes the sail after 0.3 s, and moves on to the next of three
 * animals. Taps are ignored for 1.6 s.
 */
using UnityEngine;

public class Sail : GameBehaviour {

	public AudioClip AudioDown;
	public AudioClip AudioUp;
	private bool isOpen, isAnimating;
	private int currentAnimal = 0;
	private tk2dSpriteAnimator sail;
	private GameObject[] animals = new GameObject[3];

    private void Start() {
		sail = transform.Find ("Sail").GetComponent<tk2dSpriteAnimator>();
		animals[0] = transform.Find ("Crab").gameObject;
		animals[1] = transform.Find ("Octopus").gameObject;
		animals[2] = transform.Find ("Whale").gameObject;
		// All three start fully transparent, so only an animal that has been faded in is seen.
		animals [0].GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		animals [1].GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		animals [2].GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
    }

	public void SailTap() {
		if (isAnimating) {
			return;
		}

		isAnimating = true;
		if (isOpen) {
			FadeTo (animals [currentAnimal], 0.5f, 1, 0);

			StartCoroutine(WaitThenCallback(0.3f, () => {
				AudioSource.PlayClipAtPoint(AudioUp, new Vector3(0, 0, 0));
				sail.Play("Close");
				// (currentAnimal + 1) % 3 cycles 0, 1, 2, 0, so the next open shows the following
				// animal.
				currentAnimal = (currentAnimal + 1) % 3;
			}));
		} else {
			sail.Play("Open");
			AudioSource.PlayClipAtPoint(AudioDown, new Vector3(0, 0, 0));

			StartCoroutine (WaitThenCallback (0.8f, () => {
				FadeTo (animals [currentAnimal], 0.5f, 0, 1);
			}));
		}

		// Flipped at once rather than in a callback, so isOpen already describes the state this
		// tap leads to.
		isOpen = !isOpen;
		StartCoroutine (WaitThenCallback (1.6f, () => {
			isAnimating = false;
		}));
	}
}
