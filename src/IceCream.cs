/*
 * Plays a fall: the ice cream is handed to physics and spun while the arm swings, a cry follows,
 * and at 3.2 s everything is put back. A new Fall is accepted only once the arm is reset.
 */
using UnityEngine;

public class IceCream : GameBehaviour {

	public AudioClip AudioCry, AudioFall;

	private bool isFalling;
	private GameObject arm, iceCream;
	private Rigidbody2D iceCreamBody;
	private tk2dSpriteAnimator body;
	private Quaternion armRotation, iceCreamRotation;
	private Vector3 iceCreamPosition;

	void Start () {
		arm				= transform.Find("Arm").gameObject;
		iceCream		= transform.Find("Ice Cream").gameObject;

		body			= transform.Find("Body").GetComponent<tk2dSpriteAnimator>();
		iceCreamBody	= iceCream.GetComponent<Rigidbody2D>();

		armRotation 	= arm.transform.localRotation;
		iceCreamPosition= iceCream.transform.localPosition;
		iceCreamRotation= iceCream.transform.localRotation;
	}

	public void Fall () {
		if (isFalling) return;
		isFalling = true;

		body.Play("Fall");

		AudioSource.PlayClipAtPoint(AudioFall, new Vector3(0, 0, 0));
		iceCreamBody.isKinematic = false;
		iTweenExtensions.RotateBy(iceCream, new Vector3(0, 0, 160/360f), 5.0f, 0.0f);
		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, 60/360f), 1.0f, 0.1f);
		// Raises the ice cream's draw order to 45 for the fall; the reset puts it back at 26.
		iceCream.GetComponent<tk2dSprite>().SortingOrder = 45;

		StartCoroutine(WaitThenCallback(0.7f, ()=> AudioSource.PlayClipAtPoint(AudioCry, new Vector3(0, 0, 0))));
		StartCoroutine(WaitThenCallback(3.1f, ()=> iTweenExtensions.RotateBy(arm, new Vector3(0, 0, -60/360f), 0.6f, 0.0f)));
		// Uses the local position and rotation recorded in Start, with physics switched off so
		// gravity no longer moves it.
		StartCoroutine(WaitThenCallback(3.2f, ()=> {
			body.Play("Idle");
			iceCream.GetComponent<Rigidbody2D>().isKinematic = true;
			iceCream.GetComponent<tk2dSprite>().SortingOrder = 26;
			iceCream.transform.localPosition = iceCreamPosition;
			iceCream.transform.localRotation = iceCreamRotation;

			// The arm's return tween began at 3.1 s and runs 0.6 s, so this snap at 3.7 s comes as
			// it ends.
			StartCoroutine(WaitThenCallback(0.5f, ()=> {
				isFalling = false;
				arm.transform.localRotation = armRotation;
			}));
		}));
	}
}
