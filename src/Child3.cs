/*
 * Scripts one child's jump: an outward arc, then three bounces that each carry a whole-body flip
 * with limb turns and a castle impact, then the return arc. Every stage is timed by tween delays
 * and timed callbacks.
 */
using UnityEngine;

public class Child3 : ChildBehaviour, IChildBehaviour {

	GameObject all, arm, body, head, leg;

	void Start () {
		base.Start();

		all = transform.Find("All").gameObject;
		arm = transform.Find("All/Arm").gameObject;
		body = transform.Find("All/Body").gameObject;
		head = transform.Find("All/Head").gameObject;
		leg = transform.Find("All/Leg").gameObject;
	}
	
	/// <summary>
	/// Routes the jump through the parent Children object, which calls back into Jump below with an
	/// empty completion callback.
	/// </summary>
	public void StartJump() {
		parent.Jump(gameObject.GetComponent<Child3>());
	}
	
	/// <summary>
	/// Calls are ignored while a jump is running, and isJumping is cleared only by MoveToDefault
	/// once the return arc finishes.
	/// </summary>
	public void Jump(System.Action callback) {
		if (isJumping) return;
		isJumping = true;

		// The arm swings up 40 degrees and then back, 0.35 s each way, so its 0.7 s total matches
		// the outward arc tween.
		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, 40/360f), 0.35f, 0.0f, EaseType.linear);
		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, -40/360f), 0.35f, 0.35f, EaseType.linear);

		// Delays in this callback count from 0.75 s. Each bounce rises 12 units over 0.6 s and
		// falls from 0.65 s, and its flip starts 0.1 s in; the first fall ends at 1.25 s, so the
		// impact at 1.2 s lands near touchdown.
		MoveToJump(()=> {
			// Back
			iTweenExtensions.MoveBy(gameObject, new Vector3(0, 12, 0), 0.6f, 0.0f, EaseType.easeOutCubic);
			OnBack(0.1f);
			iTweenExtensions.MoveBy(gameObject, new Vector3(0, -12, 0), 0.6f, 0.65f, EaseType.easeInCubic);
			StartCoroutine(WaitThenCallback(1.2f, CastleImpact));
			
			// Stomach
			iTweenExtensions.MoveBy(gameObject, new Vector3(0, 12, 0), 0.6f, 1.3f, EaseType.easeOutCubic);
			OnStomach(1.4f);
			iTweenExtensions.MoveBy(gameObject, new Vector3(0, -12, 0), 0.6f, 1.95f, EaseType.easeInCubic);
			StartCoroutine(WaitThenCallback(2.5f, CastleImpact));

			// Feet
			iTweenExtensions.MoveBy(gameObject, new Vector3(0, 12, 0), 0.6f, 2.6f, EaseType.easeOutCubic);
			OnFeet(2.7f);
			iTweenExtensions.MoveBy(gameObject, new Vector3(0, -12, 0), 0.6f, 3.25f, EaseType.easeInCubic);
			StartCoroutine(WaitThenCallback(3.8f, CastleImpact));

			// Starts the return once the third fall has ended at 3.85 s. The rises and falls
			// cancel, so the return arc begins from the height where the outward one stopped.
			StartCoroutine(WaitThenCallback(3.9f, ()=> MoveToDefault(callback)));
		});
	}

	/// <summary>
	/// The "all" turns of the three flips sum to zero (+90, -180, +90), as do head (-15, +45, -30),
	/// arm (+100, +40, -140) and leg (+50, -50, 0), so they end where they began.
	/// </summary>
	void OnBack (float delay) {
		iTweenExtensions.RotateBy(all, new Vector3(0, 0, 90/360f), 1.1f, delay, EaseType.linear);
		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, 100/360f), 0.7f, delay, EaseType.linear);
		iTweenExtensions.RotateBy(head, new Vector3(0, 0, -15/360f), 0.1f, delay, EaseType.linear);
		iTweenExtensions.RotateBy(leg, new Vector3(0, 0, 50/360f), 0.9f, delay, EaseType.linear);

		StartCoroutine(WaitThenCallback(delay + 0.25f, PlayShout1));
	}

	void OnStomach (float delay) {
		iTweenExtensions.RotateBy(all, new Vector3(0, 0, -180/360f), 1.1f, delay, EaseType.linear);
		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, 40/360f), 0.4f, delay, EaseType.linear);
		iTweenExtensions.RotateBy(head, new Vector3(0, 0, 45/360f), 1.1f, delay, EaseType.linear);
		iTweenExtensions.RotateBy(leg, new Vector3(0, 0, -50/360f), 1.1f, delay, EaseType.linear);

		StartCoroutine(WaitThenCallback(delay + 0.25f, PlayShout2));
	}

	void OnFeet (float delay) {
		iTweenExtensions.RotateBy(all, new Vector3(0, 0, 90/360f), 1.1f, delay, EaseType.linear);
		iTweenExtensions.RotateBy(arm, new Vector3(0, 0, -140/360f), 0.5f, delay, EaseType.linear);
		iTweenExtensions.RotateBy(head, new Vector3(0, 0, -30/360f), 1.1f, delay, EaseType.linear);
		iTweenExtensions.RotateBy(leg, new Vector3(0, 0, 0), 1.1f, delay, EaseType.linear);

		StartCoroutine(WaitThenCallback(delay + 0.25f, PlayShout1));
	}
}
