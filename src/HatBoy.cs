/*
 * Cycles through three hats. Each FlyAway flings the current hat leftward with physics while the
 * arm lifts the next one into place, then advances the index and later restores the flung hat to
 * its start pose.
 */
using UnityEngine;

public class HatBoy : GameBehaviour {

	public AudioClip AudioFlewAway, AudioPutOn;

	private Quaternion defaultHatHolderRotation,
		defaultHatRotation;
	private GameObject[] hatsHolder = new GameObject[3],
		hats = new GameObject[3];
	private Vector3[] hatsPosition = new Vector3[3];
	private GameObject arm;

	private int currentHat;
	private bool isAnimating;

	void Start () {
		hatsHolder[0] = transform.Find("Hat 1").gameObject;
		hatsHolder[1] = transform.Find("Hat 2").gameObject;
		hatsHolder[2] = transform.Find("Hat 3").gameObject;
		hats[0] = transform.Find("Hat 1/Hat").gameObject;
		hats[1] = transform.Find("Hat 2/Hat").gameObject;
		hats[2] = transform.Find("Hat 3/Hat").gameObject;
		hatsPosition[0] = hatsHolder[0].transform.localPosition;
		hatsPosition[1] = hatsHolder[1].transform.localPosition;
		hatsPosition[2] = hatsHolder[2].transform.localPosition;
		defaultHatHolderRotation = hatsHolder[1].transform.localRotation;
		defaultHatRotation = hats[1].transform.localRotation;

		arm = transform.Find("Arm").gameObject;
	}

	public void FlyAway () {
		if (isAnimating) return;
		isAnimating = true;

		int localHat = currentHat;
		// Wraps around the three hats, so hat 2 is followed by hat 0. localHat keeps the flung
		// index for the reset after currentHat moves on.
		int nextHat = (currentHat+1) % 3;

		AudioSource.PlayClipAtPoint(AudioFlewAway, new Vector3(0, 0, 0));

		hatsHolder[currentHat].GetComponent<Rigidbody2D>().isKinematic = false;
		hatsHolder[currentHat].GetComponent<Rigidbody2D>().AddForce(new Vector2(-40, 0));

		// From 0.5 s the next hat turns over 1 s, while the arm raises 120 degrees and drops back
		// by 1.5 s.
		iTweenExtensions.RotateBy(hatsHolder[nextHat], new Vector3(0, 0, 170/360f), 1.0f, 0.5f, EaseType.easeInOutQuad);
		iTweenExtensions.RotateBy(hats[nextHat], new Vector3(0, 0, -120/360f), 1.0f, 0.5f, EaseType.easeInOutQuad);

		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, 120/360f), 0.5f, 0.5f, EaseType.linear);
		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, -120/360f), 0.5f, 1.0f, EaseType.linear);

		// currentHat still names the flung hat until 2.1 s, so this push and the one at 2.0 s both
		// act on it.
		StartCoroutine(WaitThenCallback(1.0f, ()=> {
			AudioSource.PlayClipAtPoint(AudioPutOn, new Vector3(0, 0, 0));
			hatsHolder[currentHat].GetComponent<Rigidbody2D>().AddForce(new Vector2(-30, -10));
		}));

		StartCoroutine(WaitThenCallback(2.0f, ()=> hatsHolder[currentHat].GetComponent<Rigidbody2D>().AddForce(new Vector2(-20, -10))));

		StartCoroutine(WaitThenCallback(2.1f, ()=> {
			currentHat = nextHat;
			isAnimating = false;
		}));

		// Restores the flung holder using the rotations captured from the second holder in Start,
		// and turns physics off so it stays put.
		StartCoroutine(WaitThenCallback(4.0f, ()=> {
			hatsHolder[localHat].GetComponent<Rigidbody2D>().isKinematic = true;
			hatsHolder[localHat].transform.localPosition = hatsPosition[localHat];
			hatsHolder[localHat].transform.localRotation = defaultHatHolderRotation;
			hats[localHat].transform.localRotation = defaultHatRotation;
		}));
	}
}
