/*
 * Plays a wave: the body animation, an arm raised 100 degrees, swung back and forth twice by 30
 * degrees and then lowered, with a sound 0.3 s in. Taps are ignored until the wave ends.
 */
using UnityEngine;

public class WavingGirl : GameBehaviour {
	public AudioClip AudioWaving;

	private bool isWaving;
	private GameObject arm;
	private tk2dSpriteAnimator body;

	// Use this for initialization
	void Start () {
		arm = transform.Find("Arm").gameObject;
		body = transform.Find("Body").GetComponent<tk2dSpriteAnimator>();
	}

	public void Wave () {
		if (isWaving) { return; }

		isWaving = true;

		body.Play("Wave");
		arm.RotateBy(new Vector3(0, 0, 100f / 360), 0.5f, 0f, iTween.EaseType.linear);

		// The swings start 0.25 s apart and last 0.2 s each, beginning after the raise ends at 0.5
		// s. The four turns net to zero, so the final -100 returns the arm to rest by 2.05 s.
		arm.RotateBy(new Vector3(0, 0, -30f / 360), 0.2f, 0.55f, iTween.EaseType.linear);
		arm.RotateBy(new Vector3(0, 0, +30f / 360), 0.2f, 0.8f, iTween.EaseType.linear);
		arm.RotateBy(new Vector3(0, 0, -30f / 360), 0.2f, 1.05f, iTween.EaseType.linear);
		arm.RotateBy(new Vector3(0, 0, +30f / 360), 0.2f, 1.3f, iTween.EaseType.linear);

		arm.RotateBy(new Vector3(0, 0, -100f / 360), 0.5f, 1.55f, iTween.EaseType.linear);

		StartCoroutine(WaitThenCallback(0.3f, delegate() {
			AudioSource.PlayClipAtPoint(AudioWaving, new Vector3(0,0,0));
		}));

		// Unlocks at 2.1 s, just after the arm's last turn ends at 2.05 s.
		StartCoroutine(WaitThenCallback(2.1f, delegate() {
			body.Play("Idle");
			isWaving = false;
		}));
	}
}
