/*
 * Toggles a pouring bottle. Each accepted call flips between pouring and stopped: it switches
 * particle emission, turns the lever a quarter turn and starts or stops the looping audio one
 * second later. isMoving ignores calls for 0.35 s.
 */
using UnityEngine;
using ParticlePlayground;

public class DropBottle : GameBehaviour {
	private bool isMoving;
	private bool isDropping;

	private GameObject lever;
	private PlaygroundParticlesC drop;
	private AudioSource audio;

	public void Start () {
		audio = gameObject.GetComponent<AudioSource>();
		drop = transform.Find("Drop").GetComponent<PlaygroundParticlesC>();
		drop.emit = false;

		lever = transform.Find("Lever").gameObject;
	}

	public void Drop () {
		if (isMoving) { return; }

		if (isDropping) {
			isMoving = true;
			isDropping = false;

			drop.emit = false;
			
			lever.RotateBy(new Vector3(0, 0, 90f / 360), 0.3f, 0f, iTween.EaseType.linear);
			StartCoroutine(WaitThenCallback(0.35f, delegate() {
				isMoving = false;
			}));

			// A later toggle does not cancel these audio callbacks, so turning on and then off 0.4
			// s apart plays the audio at 1 s and stops it at 1.4 s.
			StartCoroutine(WaitThenCallback(1f, delegate() {
				audio.Stop();
			}));
		} else {
			isMoving = true;
			isDropping = true;

			drop.emit = true;
			
			lever.RotateBy(new Vector3(0, 0, -90f / 360), 0.3f, 0f, iTween.EaseType.linear);
			StartCoroutine(WaitThenCallback(0.35f, delegate() {
				isMoving = false;
			}));

			StartCoroutine(WaitThenCallback(1f, delegate() {
				audio.Play();
			}));
		}
	}
}
