/*
 * Animates a child figure hopping three times in place, swinging arms, legs and ponytail and
 * showing a smile on each downswing. StartJump hands this component to the parent's Jump. Jump
 * then moves to the jump spot, runs the timed hops and returns to the default spot, passing on the
 * caller's callback. Each pose change is an up/down pair of equal size, so the limb rotations
 * cancel out by the end.
 */
using System;
using UnityEngine;

public class Child1 : ChildBehaviour, IChildBehaviour
{
	private GameObject armLeft;
	private GameObject armRight;
	private GameObject legLeft;
	private GameObject legRight;
	private GameObject ponytail;
	private GameObject smile;

	void Start ()
	{
        base.Start();

		armLeft = transform.Find("Arm - Left").gameObject;
		armRight = transform.Find("Arm - Right").gameObject;
		legLeft = transform.Find ("Leg - Left").gameObject;
		legRight = transform.Find ("Leg - Right").gameObject;
		ponytail = transform.Find("Ponytail").gameObject;
		smile = transform.Find("Smile").gameObject;

		smile.SetActive (false);
	}

	public void StartJump()
	{
		parent.Jump (gameObject.GetComponent<Child1>());
	}

    public void Jump(Action callback)
    {
        // A second call while a jump is running is dropped, and its callback is never invoked.
        if (isJumping)
        {
            return;
        }

        isJumping = true;

        // Start pose
        StartCoroutine(WaitThenCallback(0.05f, MovingUpHalf));
        StartCoroutine(WaitThenCallback(0.4f, MovingDownHalf));

        // Hops repeat every 1.3 s, starting at 0, 1.3 and 2.6. Each hop rises 12 units over 0.6 s,
        // falls back from 0.65 s into the hop and hits the castle at 1.2 s into the hop, so the
        // body ends where it began.
        MoveToJump(()=> {
            iTweenExtensions.MoveBy(this.gameObject, new Vector3(0f, 12f, 0f), 0.6f, 0f, EaseType.easeOutQuad);
            StartCoroutine(WaitThenCallback(0.05f, MovingUp));
            StartCoroutine(WaitThenCallback(0.25f, PlayShout1));

            iTweenExtensions.MoveBy(this.gameObject, new Vector3(0f, -12f, 0f), 0.6f, 0.65f, EaseType.spring);
            StartCoroutine(WaitThenCallback(0.9f, MovingDown));
            StartCoroutine(WaitThenCallback(1.2f, CastleImpact));

            iTweenExtensions.MoveBy(this.gameObject, new Vector3(0f, 12f, 0f), 0.6f, 1.3f, EaseType.easeOutQuad);
            StartCoroutine(WaitThenCallback(1.35f, MovingUp));
            StartCoroutine(WaitThenCallback(1.55f, PlayShout1));

            iTweenExtensions.MoveBy(this.gameObject, new Vector3(0f, -12f, 0f), 0.6f, 1.95f, EaseType.spring);
            StartCoroutine(WaitThenCallback(2.2f, MovingDown));
            StartCoroutine(WaitThenCallback(2.5f, CastleImpact));

            iTweenExtensions.MoveBy(this.gameObject, new Vector3(0f, 12f, 0f), 0.6f, 2.6f, EaseType.easeOutQuad);
            StartCoroutine(WaitThenCallback(2.65f, MovingUp));
            StartCoroutine(WaitThenCallback(2.85f, PlayShout1));

            iTweenExtensions.MoveBy(this.gameObject, new Vector3(0f, -12f, 0f), 0.6f, 3.25f, EaseType.spring);
            StartCoroutine(WaitThenCallback(3.5f, MovingDown));
            StartCoroutine(WaitThenCallback(3.8f, CastleImpact));

            // At 3.9 s, just after the last impact at 3.8 s, the half pose plays again and
            // MoveToDefault receives the caller's callback.
            StartCoroutine(WaitThenCallback(3.9f, ()=>{
                StartCoroutine(WaitThenCallback(0.05f, MovingUpHalf));
                StartCoroutine(WaitThenCallback(0.4f, MovingDownHalf));

                MoveToDefault(callback);
            }));
        });
    }

	/// <summary>
	/// Rotations scale with direction times multiplier. MovingUpHalf gives 0.5, so the arms turn by
	/// -50/360 and +50/360, the legs by -10/360 and +10/360 and the ponytail by 20/360. The
	/// matching MovingDownHalf gives -0.5, which reverses them exactly.
	/// </summary>
	private void Moving(float direction, float multiplier)
	{
		float movement = direction * multiplier;
		
		iTweenExtensions.RotateBy(armLeft, new Vector3(0f, 0f, -100*movement/360), 0.3f, 0f, EaseType.easeOutExpo);
		iTweenExtensions.RotateBy(armRight, new Vector3(0f, 0f, 100*movement/360), 0.3f, 0f, EaseType.easeOutExpo);
		iTweenExtensions.RotateBy(legLeft, new Vector3(0f, 0f, -20*movement/360), 0.3f, 0f, EaseType.easeOutExpo);
		iTweenExtensions.RotateBy(legRight, new Vector3(0f, 0f, 20*movement/360), 0.3f, 0f, EaseType.easeOutExpo);
		iTweenExtensions.RotateBy(ponytail, new Vector3(0f, 0f, 40*movement/360), 0.3f, 0f, EaseType.easeOutExpo);

		// The smile is visible only after a downward move, direction -1.
		smile.SetActive(direction == -1 ? true : false);
	}

	private void MovingUpHalf()
	{
		Moving(1, 0.5f);
	}
	
	private void MovingUp()
	{
		Moving(1, 1);
	}
	
	private void MovingDownHalf()
	{
		Moving(-1, 0.5f);
	}
	
	private void MovingDown()
	{
		Moving(-1, 1);
	}
	
}
