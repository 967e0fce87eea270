/*
 * On tap, stores its nextGround in Cups, asks Pot to show the soil named by type, and tips its
 * head up and back with a random turn. Repeat taps are ignored for 2 s.
 */
using UnityEngine;

public class Ground : GameBehaviour {
	
	public string type;
	public Pot pot;
	public int nextGround;
	public Cups cups;

	public AudioClip audioGround;
	private bool isDropping;
	private float rotation;
	private GameObject head;
	private GameObject headSprite;

    private void Start() {
		head = transform.Find ("Head").gameObject;
		headSprite = transform.Find ("Head/Sprite").gameObject;
    }

	public void Drop() {
		if (isDropping) {
			return;
		}
		// Cups takes this value even when Pot's MakeGround ignores the request because it is still
		// busy.
		cups.nextGround = nextGround;

		isDropping = true;
		AudioSource.PlayClipAtPoint(audioGround, new Vector3(0, 0, 0));
		pot.MakeGround (type);
		// The same random angle, 50 to 70 degrees, is applied forward and then backward, so the
		// tilt cancels. The head's move (-1, 1.8) is likewise undone by (1, -1.8).
		rotation = Random.Range (50f, 70f);
		iTweenExtensions.MoveBy(head, new Vector3(-1, 1.8f, 0), 0.3f, 0, EaseType.easeOutSine);
		iTweenExtensions.MoveBy(head, new Vector3(1, -1.8f, 0), 0.3f, 0.5f, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(headSprite, new Vector3(0, 0, rotation / 360), 0.3f, 0, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(headSprite, new Vector3(0, 0, -rotation / 360), 0.3f, 0.5f, EaseType.easeOutSine);

		StartCoroutine (WaitThenCallback (2, () => {
			isDropping = false;
		}));
	}
}
