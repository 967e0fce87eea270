/*
 * Plays an anchor drop on tap. The anchor and the rope's middle piece lower, the rope swings, and
 * both rise again. After 6.5 s the anchor position and rope rotation are set back to the values
 * captured in Start. Taps are ignored until that reset has run.
 */
using UnityEngine;

public class Anchor : GameBehaviour {

	public AudioClip AudioMove;
	public AudioClip AudioSwing;
	private bool isAnimating;
	private GameObject anchor, middle, rope;
	private Vector3 defaultAnchorPosition;
	private Quaternion defaultRopeRotation;

    /// <summary>
    /// Captures the rest pose once, so every tap ends at the same pose whatever offset the relative
    /// tweens leave.
    /// </summary>
    private void Start() {
		anchor = transform.Find ("Rope/Anchor").gameObject;
		middle = transform.Find ("Rope/Middle").gameObject;
		rope = transform.Find ("Rope").gameObject;
		defaultAnchorPosition = anchor.transform.localPosition;
		defaultRopeRotation = rope.transform.localRotation;
    }

	public void AnchorTap() {
		if (isAnimating) {
			return;
		}

		isAnimating = true;
		// The move sound plays now and again at 5.7 s, when the rise tweens are queued. The swing
		// sound plays at 1.2 s.
		AudioSource.PlayClipAtPoint(AudioMove, new Vector3(0, 0, 0));
		StartCoroutine (WaitThenCallback (1.2f, () => {
			AudioSource.PlayClipAtPoint(AudioSwing, new Vector3(0, 0, 0));
		}));
		StartCoroutine (WaitThenCallback (5.7f, () => {
			AudioSource.PlayClipAtPoint(AudioMove, new Vector3(0, 0, 0));
		}));

		iTweenExtensions.MoveBy (anchor, new Vector3(0, -3.4f, 0), 0.7f, 0, EaseType.easeOutSine);
		iTweenExtensions.MoveBy (middle, new Vector3(0, -1.5f, 0), 0.7f, 0, EaseType.easeOutSine);
		// Angles are degrees over 360, a fraction of a full turn. The swings sum to -10 + 20 - 20
		// + 20 - 20 + 20 - 20 + 10 = 0, so the rope ends where it started.
		iTweenExtensions.RotateBy (rope, new Vector3(0, 0, -10f / 360), 0.5f, 0.7f, EaseType.linear);
		iTweenExtensions.RotateBy (rope, new Vector3(0, 0, 20f / 360), 0.6f, 1.25f, EaseType.linear);
		iTweenExtensions.RotateBy (rope, new Vector3(0, 0, -20f / 360), 0.6f, 1.9f, EaseType.linear);
		iTweenExtensions.RotateBy (rope, new Vector3(0, 0, 20f / 360), 0.6f, 2.55f, EaseType.linear);
		iTweenExtensions.RotateBy (rope, new Vector3(0, 0, -20f / 360), 0.6f, 3.2f, EaseType.linear);
		iTweenExtensions.RotateBy (rope, new Vector3(0, 0, 20f / 360), 0.6f, 3.85f, EaseType.linear);
		iTweenExtensions.RotateBy (rope, new Vector3(0, 0, -20f / 360), 0.6f, 4.5f, EaseType.linear);
		iTweenExtensions.RotateBy (rope, new Vector3(0, 0, 10f / 360), 0.5f, 5.15f, EaseType.linear);
		iTweenExtensions.MoveBy (anchor, new Vector3(0, 3.4f, 0), 0.7f, 5.7f, EaseType.easeOutSine);
		iTweenExtensions.MoveBy (middle, new Vector3(0, 1.5f, 0), 0.7f, 5.7f, EaseType.easeOutSine);

		// This is the only place isAnimating is cleared, so taps stay blocked for the full 6.5 s.
		StartCoroutine (WaitThenCallback (6.5f, () => {
			anchor.transform.localPosition = defaultAnchorPosition;
			rope.transform.localRotation = defaultRopeRotation;

			isAnimating = false;
		}));
	}
}
