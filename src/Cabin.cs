/*
 * Gives the attached 2D body one leftward impulse per shake and ignores further shakes until five
 * seconds have passed.
 */
using UnityEngine;

public class Cabin : GameBehaviour {

	private bool isShaking;
	private Rigidbody2D body;

	void Start () {
		body = this.gameObject.GetComponent<Rigidbody2D>();
	}

	public void Shake () {
		if (isShaking) return;
		isShaking = true;

		body.AddForce(new Vector2(-0.6f, 0), ForceMode2D.Impulse);

		StartCoroutine(WaitThenCallback(5.0f, ()=> isShaking = false));
	}
}
