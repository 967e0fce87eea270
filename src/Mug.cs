/*
 * Hops the mug's Head up 0.5 and back down while its Sprite rocks 8, -16, 16, -16, 8 degrees,
 * mirrored by a random sign. The hop and the rocking each cancel out, and taps are ignored for 0.9
 * s.
 */
using UnityEngine;

public class Mug : GameBehaviour {

	public AudioClip audioMug;
	private bool isShaking;
	private float dir;
	private GameObject head;
	private GameObject headSprite;

    /// <summary>
    /// The move and the tilt go to different transforms, Head and its Sprite child, so each tween
    /// acts alone.
    /// </summary>
    private void Start() {
		head = transform.Find ("Head").gameObject;
		headSprite = transform.Find ("Head/Sprite").gameObject;
    }

	public void Shake() {
		if (isShaking) {
			return;
		}
		isShaking = true;
		AudioSource.PlayClipAtPoint(audioMug, new Vector3(0, 0, 0));

		// Only the rocking uses dir; the hop always goes up first.
		dir = Mathf.Round (Random.Range (0.0f, 1.0f)) * 2.0f - 1.0f;

		iTweenExtensions.MoveBy(head, new Vector3(0, 0.5f, 0), 0.2f, 0, EaseType.easeOutSine);
		iTweenExtensions.MoveBy(head, new Vector3(0, -0.5f, 0), 0.2f, 0.65f, EaseType.easeOutSine);

		iTweenExtensions.RotateBy(headSprite, new Vector3(0, 0, (dir * 8) / 360), 0.1f, 0, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(headSprite, new Vector3(0, 0, (dir * -16) / 360), 0.15f, 0.15f, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(headSprite, new Vector3(0, 0, (dir * 16) / 360), 0.15f, 0.35f, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(headSprite, new Vector3(0, 0, (dir * -16) / 360), 0.15f, 0.55f, EaseType.easeOutSine);
		iTweenExtensions.RotateBy(headSprite, new Vector3(0, 0, (dir * 8) / 360), 0.1f, 0.75f, EaseType.easeOutSine);

		StartCoroutine (WaitThenCallback (0.9f, () => {
			isShaking = false;
		}));
	}
}
