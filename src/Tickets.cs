/*
 * Handles taps on balloons, a speaker and a salesman. Each balloon tap releases the next balloon
 * in turn to physics, pops it after a random 1 to 2.5 s, hides it back at its start point, and
 * regrows it after another random wait. The speaker and the salesman each play an animation and a
 * sound, with a flag that ignores taps until they return to Idle.
 */
using UnityEngine;

public class Tickets : GameBehaviour {
	public AudioClip AudioBalloon1;
	public AudioClip AudioBalloon2;
	public AudioClip AudioSalesman;
	public AudioClip AudioSpeaker;

	private GameObject[] balloons = new GameObject[3];
	/// <summary>
	/// Per-balloon lock, set on release and cleared only once the balloon has regrown, so a balloon
	/// is never released again while it is out.
	/// </summary>
	private bool[] balloonsInAir = new bool[3];
	private string[] balloonsSprites = new string[] {"Blue", "Red", "Yellow"};
	private int nextBalloon = 0;

	private bool isWaving;
	private bool isSpeakerPlaying;

	private tk2dSpriteAnimator salesman;
	private tk2dSpriteAnimator speaker;
	private tk2dSpriteAnimator speakerWave1;
	private tk2dSpriteAnimator speakerWave2;

	void Start () {
		balloons[0] = transform.Find("Balloons/Balloon Blue").gameObject;
		balloons[1] = transform.Find("Balloons/Balloon Red").gameObject;
		balloons[2] = transform.Find("Balloons/Balloon Yellow").gameObject;

		speaker = transform.Find("Speaker/Body").GetComponent<tk2dSpriteAnimator>();
		speakerWave1 = transform.Find("Speaker/Wave 1").GetComponent<tk2dSpriteAnimator>();
		speakerWave2 = transform.Find("Speaker/Wave 2").GetComponent<tk2dSpriteAnimator>();

		salesman = transform.Find("Salesman").GetComponent<tk2dSpriteAnimator>();
	}

	public void BalloonsTap () {
		// If the next balloon is still out, the tap is ignored and nextBalloon does not advance,
		// so taps wait on that balloon instead of skipping to another.
		if (balloonsInAir[nextBalloon]) { return; }

		// Copied because nextBalloon advances before any callback runs; the callbacks index by
		// this copy.
		int currentBalloon = nextBalloon;

		balloonsInAir[currentBalloon] = true;

		Rigidbody2D body = balloons[nextBalloon].GetComponent<Rigidbody2D>();
		tk2dSprite sprite = balloons[nextBalloon].GetComponent<tk2dSprite>();
		Transform transform = balloons[nextBalloon].transform;
		// The start position, restored after the pop so the balloon regrows where it was placed.
		Vector3 position = balloons[nextBalloon].transform.localPosition;

		// Turning kinematic off hands the balloon to the physics engine; it is turned back on at
		// the pop.
		body.isKinematic = false;

		StartCoroutine(WaitThenCallback(Random.Range(1f, 2.5f), delegate() {
			// Random.Range with ints excludes the maximum, so this picks either pop sound with
			// even odds.
			if (Random.Range(0,2) == 0) {
				AudioSource.PlayClipAtPoint(AudioBalloon1, new Vector3(0,0,0));
			} else {
				AudioSource.PlayClipAtPoint(AudioBalloon2, new Vector3(0,0,0));
			}

			sprite.SetSprite("Ballon_Pop");
			body.isKinematic = true;

			StartCoroutine(WaitThenCallback(0.2f, delegate() {
				sprite.SetSprite("Transparent");
				transform.localPosition = position;
				// Zero scale and the Transparent sprite keep the balloon hidden until the ScaleTo
				// below grows it back over 1 s.
				transform.localScale = new Vector3(0, 0);

				StartCoroutine(WaitThenCallback(Random.Range(1f, 2.5f), delegate {
					sprite.SetSprite("Ballon_" + balloonsSprites[currentBalloon]);
					balloons[currentBalloon].ScaleTo(new Vector3(1f, 1f), 1f, 0f, iTween.EaseType.linear);
					balloonsInAir[currentBalloon] = false;
				}));
			}));
		}));

		nextBalloon = (nextBalloon + 1) % 3;
	}

	public void SpeakerTap () {
		if (isSpeakerPlaying) { return; }
		isSpeakerPlaying = true;

		speaker.Play("Play");
		speakerWave1.Play("Play");
		speakerWave2.Play("Play");

		StartCoroutine(WaitThenCallback(0.3f, delegate() {
			AudioSource.PlayClipAtPoint(AudioSpeaker, new Vector3(0,0,0));
		}));

		// The lock lasts 2.25 s, well after the sound that starts at 0.3 s.
		StartCoroutine(WaitThenCallback(2.25f, delegate() {
			isSpeakerPlaying = false;
			
			speaker.Play("Idle");
			speakerWave1.Play("Idle");
			speakerWave2.Play("Idle");
		}));
	}

	public void SalesmanTap () {
		if (isWaving) { return; }
		isWaving = true;

		salesman.Play("Wave");
		AudioSource.PlayClipAtPoint(AudioSalesman, new Vector3(0,0,0));
		// The salesman's sound starts with the wave, and the lock lasts 3 s.
		StartCoroutine(WaitThenCallback(3f, delegate() {
			isWaving = false;
			salesman.Play("Idle");
		}));
	}
}
