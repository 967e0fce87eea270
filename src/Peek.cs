/*
 * Raises the body 2 units for three seconds with a sound at 0.3 s, then lowers it. Taps are
 * ignored until the body is back at 3.5 s.
 */
using UnityEngine;

public class Peek : GameBehaviour {

	public AudioClip AudioPeek;

	private bool isPeeking;
	private GameObject body;
	
	void Start () {
		body = transform.Find("Body").gameObject;
	}

	public void BoyTap () {
		if (isPeeking) return;
		isPeeking = true;

		iTweenExtensions.MoveBy(body, new Vector3(0, 2, 0), 0.2f, 0.0f, EaseType.linear);
		iTweenExtensions.MoveBy(body, new Vector3(0, -2, 0), 0.5f, 3.0f, EaseType.linear);

		StartCoroutine(WaitThenCallback(0.3f, ()=> AudioSource.PlayClipAtPoint(AudioPeek, new Vector3(0, 0, 0))));

		StartCoroutine(WaitThenCallback(3.5f, ()=> isPeeking = false));
	}
}
