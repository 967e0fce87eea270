/*
 * Holds the shared jump motion for child figures. MoveToJump and MoveToDefault drive the same arc
 * forward and backward from the position recorded in Start, ring the castle and play sounds, and
 * MoveToDefault ends a jump by clearing isJumping before it calls back.
 */
using UnityEngine;

public class ChildBehaviour : GameBehaviour {

	public AudioClip audioBounce, audioShout1, audioShout2;
	
	public Children parent;
	public Animator castle;
	
	public float moveBy;
	
	protected Vector3 defaultPosition;
	protected bool isJumping;
	
	protected void Start () {
		defaultPosition = transform.position;
	}

	protected void MoveToJump (System.Action callback) {
		iTween.ValueTo(gameObject, iTween.Hash("from", 0.0f, "to", 1.0f, "time", 0.7f, "onupdatetarget", gameObject, "onupdate", "setJumpPosition", "easetype", iTween.EaseType.linear));
		
		StartCoroutine(WaitThenCallback(0.6f, CastleImpact));
		StartCoroutine(WaitThenCallback(0.75f, callback));
	}

	/// <summary>
	/// Maps tween progress 0 to 1 onto the arc: x slides by moveBy, and y rises by 12·sin(2.52·p),
	/// peaking near p = 0.62 and ending about 7 units up at p = 1.
	/// </summary>
	void setJumpPosition (float progress) {
		transform.position = new Vector3(defaultPosition.x + moveBy * progress, defaultPosition.y + 12 * Mathf.Sin(2.52f * progress), 0);
	}

	/// <summary>
	/// Runs progress from 1 back to 0, so the identical mapping in setDefaultPosition retraces the
	/// outward arc to defaultPosition.
	/// </summary>
	protected void MoveToDefault (System.Action callback) {
		iTween.ValueTo(gameObject, iTween.Hash("from", 1.0f, "to", 0.0f, "time", 0.7f, "onupdatetarget", gameObject, "onupdate", "setDefaultPosition", "easetype", iTween.EaseType.linear));
	
		StartCoroutine(WaitThenCallback(0.75f, () => {
			isJumping = false;
			callback();
		}));
	}

	void setDefaultPosition (float progress) {
		transform.position = new Vector3(defaultPosition.x + moveBy * progress, defaultPosition.y + 12 * Mathf.Sin(2.52f * progress), 0);
	}

	protected void CastleImpact () {
		castle.speed = 5;
		castle.SetTrigger("Impact");
		
		PlayBounce();
	}
	
	protected void PlayBounce () {
		AudioSource.PlayClipAtPoint(audioBounce, new Vector3(0, 0, 0));
	}
	
	protected void PlayShout1 () {
		AudioSource.PlayClipAtPoint(audioShout1, new Vector3(0, 0, 0));
	}
	
	protected void PlayShout2 () {
		AudioSource.PlayClipAtPoint(audioShout2, new Vector3(0, 0, 0));
	}
}
