/*
 * Shakes the three bottle children together on request: one sound, a random wobble for each
 * bottle, and a one-second lock during which further requests are ignored. Cup calls ShakeBottles
 * when it is touched while no ground is chosen.
 */
using UnityEngine;

public class Bottles : GameBehaviour {
	public AudioClip audioShake;

	private bool isShaking;
	/// <summary>
	/// Filled in Start in a fixed order (Mud, Rock, Sand), and ShakeBottle indexes it with 0 to 2.
	/// </summary>
	private GameObject[] bottles = new GameObject[3];
	
	void Start () {
		bottles[0] = transform.Find("Mud").gameObject;
		bottles[1] = transform.Find("Rock").gameObject;
		bottles[2] = transform.Find("Sand").gameObject;
	}
	
	public void ShakeBottles () {
		if (isShaking) { return; }
		isShaking = true;

		AudioSource.PlayClipAtPoint(audioShake, new Vector3(0,0,0));
		
		ShakeBottle(0);
		ShakeBottle(1);
		ShakeBottle(2);
		
		StartCoroutine(WaitThenCallback(1f, delegate {
			isShaking = false;
		}));
	}

	void ShakeBottle (int index) {
		int direction = Random.Range(-1f, 1f) > 0 ? 1 : -1;
		float angle = Mathf.Floor(Random.Range(3f, 8f));
		float time = Random.Range(0.03f, 0.08f);

		// The angle is in degrees divided by 360. The four turns of +a, -2a, +2a and -a cancel
		// out, so the bottle ends where it began. Each turn starts time + 0.05 s after the one
		// before; for example, time 0.05 gives starts at 0, 0.1, 0.2 and 0.3 s.
		bottles[index].RotateBy(new Vector3(0, 0, direction * angle / 360), time, 0f, iTween.EaseType.linear);
		bottles[index].RotateBy(new Vector3(0, 0, direction * 2 * -angle / 360), time, time + 0.05f, iTween.EaseType.linear);
		bottles[index].RotateBy(new Vector3(0, 0, direction * 2 * angle / 360), time, 2 * (time + 0.05f), iTween.EaseType.linear);
		bottles[index].RotateBy(new Vector3(0, 0, direction * -angle / 360), time, 3 * (time + 0.05f), iTween.EaseType.linear);
	}
}
