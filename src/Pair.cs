/*
 * Runs a five-second scare in a ride cabin. It shakes the linked Cabin, then 0.3 s later plays
 * three sounds, swaps both heads to their second sprites, and animates the boy's tilt and flailing
 * arms and the girl's arms. At 5 s the sprites and rotations are reset and a new Shake is
 * accepted.
 */
using UnityEngine;

public class Pair : GameBehaviour {

	public Cabin cabin;
	public AudioClip AudioCabin, AudioCry, AudioLaugh;

	private bool isScreaming;
	private Quaternion defaultRotation;
	private GameObject boy, boyArm1, boyArm2, boyHead, girlArm1, girlArm2, girlHead;
	private tk2dSprite boyHeadSprite, girlHeadSprite;

	void Start () {
		boy = transform.Find("Boy").gameObject;
		boyArm1 = transform.Find("Boy/Arm 1").gameObject;
		boyArm2 = transform.Find("Boy/Arm 2").gameObject;
		boyHead = transform.Find("Boy/Head").gameObject;
		boyHeadSprite = boyHead.GetComponent<tk2dSprite>();

		girlArm1 = transform.Find("Girl/Arm 1").gameObject;
		girlArm2 = transform.Find("Girl/Arm 2").gameObject;
		girlHead = transform.Find("Girl/Head").gameObject;
		girlHeadSprite = girlHead.GetComponent<tk2dSprite>();

		defaultRotation = boy.transform.localRotation;
	}

	public void Shake () {
		if (isScreaming) return;
		isScreaming = true;
		
		// Cabin.Shake has its own five-second guard, which runs out at the same time as this
		// object's 5.0 s reset.
		cabin.Shake();
		
		// Delays inside this callback count from 0.3 s, so the boy's last arm tween ends at 0.3 +
		// 4.0 + 0.45 = 4.75 s, before the reset.
		StartCoroutine(WaitThenCallback(0.3f, ()=> {
			AudioSource.PlayClipAtPoint(AudioCabin, new Vector3(0, 0, 0));
			AudioSource.PlayClipAtPoint(AudioCry, new Vector3(0, 0, 0));
			AudioSource.PlayClipAtPoint(AudioLaugh, new Vector3(0, 0, 0));

			iTweenExtensions.RotateBy(boy, new Vector3(0, 0, 10/360f), 0.4f, 0.0f, EaseType.linear);
			iTweenExtensions.RotateBy(boy, new Vector3(0, 0, -10/360f), 0.4f, 4.0f, EaseType.linear);
			boyHeadSprite.SetSprite("Pair_Boy_Head_2");
			// Each arm tween lasts 0.45 s and one starts every 0.5 s. The turns sum to zero: +130,
			// then ±90 six times, then -130.
			iTweenExtensions.RotateBy(boyArm1, new Vector3(0, 0, 130/360f), 0.45f, 0.0f, EaseType.linear);
			iTweenExtensions.RotateBy(boyArm1, new Vector3(0, 0, -90/360f), 0.45f, 0.5f, EaseType.linear);
			iTweenExtensions.RotateBy(boyArm1, new Vector3(0, 0, 90/360f), 0.45f, 1.0f, EaseType.linear);
			iTweenExtensions.RotateBy(boyArm1, new Vector3(0, 0, -90/360f), 0.45f, 1.5f, EaseType.linear);
			iTweenExtensions.RotateBy(boyArm1, new Vector3(0, 0, 90/360f), 0.45f, 2.0f, EaseType.linear);
			iTweenExtensions.RotateBy(boyArm1, new Vector3(0, 0, -90/360f), 0.45f, 2.5f, EaseType.linear);
			iTweenExtensions.RotateBy(boyArm1, new Vector3(0, 0, 90/360f), 0.45f, 3.0f, EaseType.linear);
			iTweenExtensions.RotateBy(boyArm1, new Vector3(0, 0, -130/360f), 0.45f, 3.5f, EaseType.linear);

			// The second arm plays the same sequence half a second behind the first.
			iTweenExtensions.RotateBy(boyArm2, new Vector3(0, 0, 130/360f), 0.45f, 0.5f, EaseType.linear);
			iTweenExtensions.RotateBy(boyArm2, new Vector3(0, 0, -90/360f), 0.45f, 1.0f, EaseType.linear);
			iTweenExtensions.RotateBy(boyArm2, new Vector3(0, 0, 90/360f), 0.45f, 1.5f, EaseType.linear);
			iTweenExtensions.RotateBy(boyArm2, new Vector3(0, 0, -90/360f), 0.45f, 2.0f, EaseType.linear);
			iTweenExtensions.RotateBy(boyArm2, new Vector3(0, 0, 90/360f), 0.45f, 2.5f, EaseType.linear);
			iTweenExtensions.RotateBy(boyArm2, new Vector3(0, 0, -90/360f), 0.45f, 3.0f, EaseType.linear);
			iTweenExtensions.RotateBy(boyArm2, new Vector3(0, 0, 90/360f), 0.45f, 3.5f, EaseType.linear);
			iTweenExtensions.RotateBy(boyArm2, new Vector3(0, 0, -130/360f), 0.45f, 4.0f, EaseType.linear);

			girlHeadSprite.SetSprite("Pair_Girl_Head_2");
			// Both girl arms turn -83 degrees by 0.8 s and are turned back by the 4.5 s callback
			// below.
			iTweenExtensions.RotateBy(girlArm1, new Vector3(0, 0, -83/360f), 0.5f, 0.0f, EaseType.linear);
			iTweenExtensions.RotateBy(girlArm2, new Vector3(0, 0, -83/360f), 0.5f, 0.0f, EaseType.linear);
		}));

		StartCoroutine(WaitThenCallback(4.5f, ()=> {
			iTweenExtensions.RotateBy(girlArm1, new Vector3(0, 0, 83/360f), 0.5f, 0.0f, EaseType.linear);
			iTweenExtensions.RotateBy(girlArm2, new Vector3(0, 0, 83/360f), 0.5f, 0.0f, EaseType.linear);
		}));

		StartCoroutine(WaitThenCallback(5.0f, ()=> {
			boyHeadSprite.SetSprite("Pair_Boy_Head_1");
			girlHeadSprite.SetSprite("Pair_Girl_Head_1");

			// Snaps every part to the boy's starting local rotation, so any turn left over from
			// the tweens is cleared.
			boy.transform.localRotation = defaultRotation;
			boyArm1.transform.localRotation = defaultRotation;
			boyArm2.transform.localRotation = defaultRotation;
			girlArm1.transform.localRotation = defaultRotation;
			girlArm2.transform.localRotation = defaultRotation;

			isScreaming = false;
		}));
	}
}
