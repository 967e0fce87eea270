/*
 * Animates a second child figure doing three spinning hops. StartJump hands this component to the
 * parent's Jump. Jump waves the arm, moves to the jump spot and, for each hop, crouches, spins the
 * whole figure while rising and falling, then straightens, before returning to the default spot
 * with the caller's callback. Crouch and Straighten apply equal and opposite offsets, so each pair
 * leaves the limbs as they were.
 */
using System;
using UnityEngine;

public class Child2 : ChildBehaviour, IChildBehaviour
{
	private GameObject all;
	private GameObject arm;
	private GameObject body;
	private GameObject head;
	private GameObject legBottom;
	private GameObject legHolder;
	private GameObject legTop;

	void Start ()
	{
        base.Start();

		// Parts are found by paths under "All". The leg bottom hangs from the holder, which hangs
		// from the leg top, so moving a parent part also carries its children.
		all = transform.Find("All").gameObject;
		arm = transform.Find("All/Arm").gameObject;
		body = transform.Find("All/Body").gameObject;
		head = transform.Find("All/Head").gameObject;
		legTop = transform.Find ("All/Leg - Top").gameObject;
		legHolder = transform.Find ("All/Leg - Top/Holder").gameObject;
		legBottom = transform.Find ("All/Leg - Top/Holder/Leg - Bottom").gameObject;
	}

	public void StartJump()
	{
		parent.Jump (gameObject.GetComponent<Child2>());
	}

    public void Jump(Action callback)
    {
        if (isJumping)
        {
            return;
        }

        isJumping = true;

        // The arm swings by -40/360 and then back by the same amount 0.35 s later, a wave that
        // ends at its starting angle.
        iTweenExtensions.RotateBy(arm, new Vector3(0f, 0f, -40f/360), 0.35f, 0f, EaseType.easeOutExpo);
        iTweenExtensions.RotateBy(arm, new Vector3(0f, 0f, 40f/360), 0.35f, 0.35f, EaseType.easeOutExpo);

        // Hops start at 0, 1.3 and 2.6 s. In each hop the whole figure turns by 1 over 1.2 s, with
        // the middle hop turning the opposite way, and it straightens 0.8 s after the crouch.
        // Impacts fall at 1.2, 2.5 and 3.8 s.
        MoveToJump(()=> {
            iTweenExtensions.MoveBy(this.gameObject, new Vector3(0f, 12f, 0f), 0.6f, 0f, EaseType.easeOutQuad);
            Crouch(0);
            iTweenExtensions.RotateBy(all, new Vector3(0f, 0f, 1), 1.2f, 0f, EaseType.easeOutSine);
            Straighten(0.8f);
            iTweenExtensions.MoveBy(this.gameObject, new Vector3(0f, -12f, 0f), 0.6f, 0.65f, EaseType.spring);
            StartCoroutine(WaitThenCallback(1.2f, CastleImpact));

            iTweenExtensions.MoveBy(this.gameObject, new Vector3(0f, 12f, 0f), 0.6f, 1.3f, EaseType.easeOutQuad);
            Crouch(1.3f);
            iTweenExtensions.RotateBy(all, new Vector3(0f, 0f, -1), 1.2f, 1.3f, EaseType.easeOutSine);
            Straighten(2.1f);
            iTweenExtensions.MoveBy(this.gameObject, new Vector3(0f, -12f, 0f), 0.6f, 1.95f, EaseType.spring);
            StartCoroutine(WaitThenCallback(2.5f, CastleImpact));
            
            iTweenExtensions.MoveBy(this.gameObject, new Vector3(0f, 12f, 0f), 0.6f, 2.6f, EaseType.easeOutQuad);
            Crouch(2.6f);
            iTweenExtensions.RotateBy(all, new Vector3(0f, 0f, +1), 1.2f, 2.6f, EaseType.easeOutSine);
            Straighten(3.4f);
            iTweenExtensions.MoveBy(this.gameObject, new Vector3(0f, -12f, 0f), 0.6f, 3.25f, EaseType.spring);
            StartCoroutine(WaitThenCallback(3.8f, CastleImpact));

            StartCoroutine(WaitThenCallback(3.9f, ()=>{
                MoveToDefault(callback);
            }));
        });
    }

	private void Crouch(float delay)
	{
		iTweenExtensions.RotateBy(arm, new Vector3(0f, 0f, -120f/360), 0.3f, delay, EaseType.easeOutExpo);
		iTweenExtensions.RotateBy(head, new Vector3(0f, 0f, 25f/360), 0.3f, delay, EaseType.easeOutExpo);
		iTweenExtensions.RotateBy(legTop, new Vector3(0f, 0f, -90f/360), 0.3f, delay, EaseType.easeOutExpo);
		iTweenExtensions.MoveBy(legHolder, new Vector3(0.4f, -0.4f, 0), 0.3f, delay, EaseType.easeOutExpo);
		iTweenExtensions.RotateBy(legBottom, new Vector3(0f, 0f, 90f/360), 0.3f, delay, EaseType.easeOutExpo);

        // The shout is chosen by the delay value: only the crouch started with exactly 1.3f, the
        // second hop, plays PlayShout2. The hops at 0 and 2.6 play PlayShout1. Each shout comes
        // 0.25 s after its crouch starts.
        if(delay==1.3f)
            StartCoroutine(WaitThenCallback(delay+0.25f, PlayShout2));
        else
    		StartCoroutine(WaitThenCallback(delay+0.25f, PlayShout1));
	}

	/// <summary>
	/// Mirrors Crouch with opposite signs but runs over 0.4 s instead of 0.3 s, so the holder moves
	/// back by (-0.4, 0.4).
	/// </summary>
	private void Straighten(float delay)
	{
		iTweenExtensions.RotateBy(arm, new Vector3(0f, 0f, 120f/360), 0.4f, delay, EaseType.easeOutExpo);
		iTweenExtensions.RotateBy(head, new Vector3(0f, 0f, -25f/360), 0.4f, delay, EaseType.easeOutExpo);
		iTweenExtensions.RotateBy(legTop, new Vector3(0f, 0f, 90f/360), 0.4f, delay, EaseType.easeOutExpo);
		iTweenExtensions.MoveBy(legHolder, new Vector3(-0.4f, +0.4f, 0), 0.4f, delay, EaseType.easeOutExpo);
		iTweenExtensions.RotateBy(legBottom, new Vector3(0f, 0f, -90f/360), 0.4f, delay, EaseType.easeOutExpo);
	}
}
