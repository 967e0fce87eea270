/*
 * On tap, tells Cups and Pot which cherry set to show. It then makes every other child of Children
 * shrink and regrow, choosing even or odd indices at random. Taps are ignored for 2 s.
 */
using UnityEngine;

public class Plant : GameBehaviour {
	
	public GameObject prefab;
	public Pot pot;
	public Cups cups;
	public int nextCherry;

	public AudioClip audioPlant;
	private bool isDropping;
	private int childrenCount;
	private int oddity;
	/// <summary>
	/// Fixed at 14 slots, and Start fills one slot per child, so Children must have at most 14
	/// children.
	/// </summary>
	GameObject[] children = new GameObject[14];

    private void Start() {
		foreach (Transform child in transform.Find("Children")) {
			children [childrenCount] = child.gameObject;
			childrenCount++;
		}
    }

	public void Drop() {
		if (isDropping) {
			return;
		}
		isDropping = true;

		AudioSource.PlayClipAtPoint(audioPlant, new Vector3(0, 0, 0));
		cups.nextCherry = nextCherry;
		pot.DropPlant (nextCherry);

		// Gives 0 or 1. With 0, indices 0, 2, 4 ... animate; with 1, the odd indices do.
		oddity = (int) Mathf.Round (Random.Range (0.0f, 1.0f));
		for (int i = 0; i < childrenCount; i++) {
			if (i % 2 == oddity) {
				Scale (i, 0, 0.0f);
				Scale (i, 1, 1.5f);
			}
		}

		StartCoroutine (WaitThenCallback (2, () => {
			isDropping = false;
		}));
	}

	/// <summary>
	/// Keeps z at 1 while x and y scale.
	/// </summary>
	void Scale(int index, float scale, float delay) {
		iTweenExtensions.ScaleTo(children[index], new Vector3(scale, scale, 1), 0.4f, delay, EaseType.easeOutSine);
	}
}
