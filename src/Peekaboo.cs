/*
 * Plays one stage act per tap, cycling through princess, wizard and clown; nextObject starts at 2,
 * so the first tap shows the princess. Each act activates its character, opens the curtains
 * through OpenCurtains, animates the character, then calls CloseCurtains. After its delay,
 * CloseCurtains closes the curtains, deactivates every character, resets the clown and clears
 * isAnimating. Taps are ignored while isAnimating is set, so only one act runs at a time. Timings
 * are chained through coroutine callbacks.
 */
using UnityEngine;
using System.Collections;
using System;

public class Peekaboo : GameBehaviour {
	public AudioClip AudioClaun;
	public AudioClip AudioPrincess;
	public AudioClip AudioWizard;

	private bool isAnimating = false;
	private int totalObjects = 3;
	/// <summary>
	/// Index of the act the next tap plays: 0 is the wizard, 1 the clown, 2 the princess.
	/// </summary>
	private int nextObject = 2;

	private tk2dSpriteAnimator leftCurtain;
	private tk2dSpriteAnimator rightCurtain;

	private GameObject princess;
	private tk2dSpriteAnimator princessBody;

	private GameObject claun;
	private GameObject[] claunArms = new GameObject[2];
	private GameObject[] claunBalls = new GameObject[3];

	private GameObject wizard;
	private GameObject wizardLeftArm;
	private GameObject wizardRightArm;
	private ParticlePlayground.PlaygroundParticlesC wizardMagic;
	
	void Start () {
		leftCurtain = transform.Find("Curtains/Curtain - Left").GetComponent<tk2dSpriteAnimator>();
		rightCurtain = transform.Find("Curtains/Curtain - Right").GetComponent<tk2dSpriteAnimator>();

		princess = transform.Find("Princess").gameObject;
		princessBody = transform.Find("Princess/Body").GetComponent<tk2dSpriteAnimator>();

		claun = transform.Find("Claun").gameObject;
		claunArms[0] = transform.Find("Claun/Arm - Left").gameObject;
		claunArms[1] = transform.Find("Claun/Arm - Right").gameObject;
		claunBalls[0] = transform.Find("Claun/Balls/Blue").gameObject;
		claunBalls[1] = transform.Find("Claun/Balls/Green").gameObject;
		claunBalls[2] = transform.Find("Claun/Balls/Yellow").gameObject;

		wizard = transform.Find("Wizard").gameObject;
		wizardLeftArm = transform.Find("Wizard/Arm - Left").gameObject;
		wizardRightArm = transform.Find("Wizard/Arm - Right").gameObject;
		wizardMagic = transform.Find("Wizard/Arm - Right/Magic").GetComponent<ParticlePlayground.PlaygroundParticlesC>();
	}

	public void PeekabooTap () {
		if (isAnimating) { return; }

		isAnimating = true;
		
		if (nextObject == 0) {
			wizard.SetActive(true);
			// The wizard's arms and magic start 0.5 s after the curtains begin opening. They
			// reverse 4 s later, the curtains close after a further 0.5 s, and isAnimating clears
			// about 5.5 s after the tap.
			StartCoroutine(OpenCurtains(delegate() {
				leftCurtain.Play("Open");
				rightCurtain.Play("Open");
			}, delegate() {
				StartCoroutine(WaitThenCallback(0.2f, delegate() {
					AudioSource.PlayClipAtPoint(AudioWizard, new Vector3(0,0,0));
				}));
				wizardLeftArm.RotateBy(new Vector3(0, 0, 30f / 360), 0.5f, 0f, iTween.EaseType.linear);
				wizardRightArm.RotateBy(new Vector3(0, 0, -25f / 360), 0.5f, 0f, iTween.EaseType.linear);
				wizardMagic.emit = true;
				StartCoroutine(WaitThenCallback(4f, delegate() {
					wizardLeftArm.RotateBy(new Vector3(0, 0, -30f / 360), 0.5f, 0f, iTween.EaseType.linear);
					wizardRightArm.RotateBy(new Vector3(0, 0, 25f / 360), 0.5f, 0f, iTween.EaseType.linear);
					wizardMagic.emit = false;
					CloseCurtains(0.5f);
				}));
			}));
		} else if (nextObject == 1) {
			claun.SetActive(true);
			// Presets the balls at 179 degrees before the curtains open, so the first
			// RotateBalls(0, ...) after opening has a full swing to make.
			RotateBalls(179, 0);
			StartCoroutine(WaitThenCallback(0.5f, delegate() {
				StartCoroutine(OpenCurtains(delegate() {
					leftCurtain.Play("Open");
					rightCurtain.Play("Open");
				}, delegate() {
					AudioSource.PlayClipAtPoint(AudioClaun, new Vector3(0,0,0));
					// Alternates between 0 and 179 degrees. Each call's delay is the previous one
					// plus 1.1 s, giving 0.1, 1.2, 2.3 and 3.4 s after the curtains open.
					RotateBalls(0, 0.1f);
					RotateBalls(179, 0.1f + 1f + 0.1f);
					RotateBalls(0, 0.1f + 1f + 0.1f + 1f + 0.1f);
					RotateBalls(179, 0.1f + 1f + 0.1f + 1f + 0.1f + 1f + 0.1f);

					// Closing starts 4 s after opening and the reset follows 0.5 s later, before
					// the last call's tweens, due up to about 5.9 s, have run. ResetClaun then
					// stops the tweens and sets the transforms directly.
					CloseCurtains(4f);
				}));
			}));
		} else if (nextObject == 2) {
			princess.SetActive(true);
			StartCoroutine(OpenCurtains(delegate() {
				leftCurtain.Play("Open");
				rightCurtain.Play("Open");
			}, delegate() {
				StartCoroutine(WaitThenCallback(0.3f, delegate() {
					AudioSource.PlayClipAtPoint(AudioPrincess, new Vector3(0,0,0));
				}));
				// The princess bows for 3 s, then CloseCurtains(0) closes at once, so isAnimating
				// clears about 4 s after the tap.
				princessBody.Play("Bow");
				StartCoroutine(WaitThenCallback(3f, delegate() {
					princessBody.Play("Idle");
					CloseCurtains(0f);
				}));
			}));
		}

		// Advances while the act is still running; isAnimating, not this index, is what holds off
		// the next act.
		nextObject = (nextObject + 1) % totalObjects;
	}

	void RotateBalls (float degrees, float delay) {
		for (int i = 0; i < 3; i++) {
			// Balls are staggered by i * 2/3f: i * 2 is an integer that is then divided as a
			// float, giving 0, 0.67 and 1.33 s. Each ball turns over 1 s and then shifts 0.4 to
			// the left.
			claunBalls[i].RotateTo(new Vector3(0, 0, degrees), 1f, delay + i * 2/3f, iTween.EaseType.easeInOutSine);
			claunBalls[i].MoveBy(new Vector3(-0.4f,0), 0.2f, 1f + delay + i * 2/3f, iTween.EaseType.linear);
		}

		for (int i = 0; i < 2; i++) {
			// Squashes one arm to 0.8 width for 0.2 s, twice, 2/3 s apart. It uses the left arm
			// when the target is under 90 degrees and the right arm otherwise.
			claunArms[degrees < 90 ? 0 : 1].ScaleTo(new Vector3(0.8f, 1f, 1f), 0.2f, 1f + delay + i * 2/3f, iTween.EaseType.linear);
			claunArms[degrees < 90 ? 0 : 1].ScaleTo(new Vector3(1f, 1f, 1f), 0.2f, 1.2f + delay + i * 2/3f, iTween.EaseType.linear);
		}
	}
		
	/// <summary>
	/// Runs the curtain action, waits 0.5 s for the opening, then runs the callback. It must be
	/// started with StartCoroutine.
	/// </summary>
	static IEnumerator OpenCurtains (Action curtains, Action callback) {
		curtains();
		yield return new WaitForSeconds(0.5f);
		callback();
	}

	/// <summary>
	/// The only place isAnimating is cleared, so every act must end by calling it. It deactivates
	/// all three characters, not just the current one.
	/// </summary>
	void CloseCurtains (float delay) {
		StartCoroutine(WaitThenCallback(delay, delegate() {
			leftCurtain.Play("Close");
			rightCurtain.Play("Close");
			StartCoroutine(WaitThenCallback(0.5f, delegate() {
				leftCurtain.Play("Idle");
				rightCurtain.Play("Idle");
				claun.SetActive(false);
				ResetClaun();
				wizard.SetActive(false);
				princess.SetActive(false);
				isAnimating = false;
			}));
		}));
	}

	void ResetClaun () {
		for (int i = 0; i < 3; i++) {
			iTween.Stop(claunBalls[i]);
			// Restores position, rotation and scale directly, so whatever the stopped tweens left
			// behind does not carry into the next clown act.
			claunBalls[i].transform.localPosition = new Vector3(-0.2f, 0f, 0f);
			claunBalls[i].transform.localRotation = Quaternion.identity;
		}

		for (int i = 0; i < 2; i++) {
			iTween.Stop(claunArms[i]);
			claunArms[i].transform.localScale = new Vector3(1f, 1f, 1f);
		}
	}
}
