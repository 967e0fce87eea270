/*
 * Shows one of three soils and one of three cherry groups in the pot. MakeGround swaps the soil,
 * shrinking the old one first, and clears any shown cherries. DropPlant works only once a soil
 * exists: it hides the previous group, then fades and drops the new one in. Both share
 * HideOldCherries; lastGround and lastCherry hold what is shown, and -1 means no cherries. Without
 * soil, requests go to Bottles instead.
 */
using UnityEngine;

public class Pot : GameBehaviour {

	public Bottles bottles;
	public Cups cups;
	public AudioClip audioPlant;
	private bool isGrounding, isCherrying;
	private float delayGround;
	private int lastCherry = -1;
	private GameObject groundMud, groundRock, groundSand, lastGround;
	private tk2dSprite[] tmpCherries = new tk2dSprite[6];
	private Transform[] cherries = new Transform[3];

    private void Start() {
		groundMud = transform.Find("Ground/Mud").gameObject;
		groundRock = transform.Find("Ground/Rock").gameObject;
		groundSand = transform.Find("Ground/Sand").gameObject;
		cherries[0] = transform.Find("Cherries/Berries").transform;
		cherries[1] = transform.Find("Cherries/Flowers").transform;
		cherries[2] = transform.Find("Cherries/Leaves").transform;
    }

	public void ShakeBottles() {
		// A Unity object in a condition is false when null, so the bottles shake only before any
		// soil has been made.
		if (lastGround) {
			return;
		}
		bottles.ShakeBottles ();
	}

	public void MakeGround(string type) {
		if (isGrounding) {
			return;
		}

		// The reset runs after the old group is hidden, because HideOldCherries still reads
		// lastCherry to move that group.
		HideOldCherries(() => { cups.nextCherry = -1; lastCherry = -1; });

		isGrounding = true;
		delayGround = 0;

		if (lastGround) {
			iTweenExtensions.ScaleTo(lastGround, new Vector3(0, 0, 1), 0.3f, 0, EaseType.easeOutSine);
			// Waiting 0.35 s lets the 0.3 s shrink finish before the new soil grows.
			delayGround = 0.35f;
		}

		StartCoroutine(WaitThenCallback(delayGround, () => {
			// Any type other than these three leaves lastGround as it was.
			switch (type) {
				case "mud": lastGround = groundMud; break;
				case "rock": lastGround = groundRock; break;
				case "sand": lastGround = groundSand; break;
			}

			iTweenExtensions.ScaleTo(lastGround, new Vector3(1, 1, 1), 0.3f, 0, EaseType.easeOutSine);
			StartCoroutine(WaitThenCallback(0.35f, () => {
				isGrounding = false;
			}));
		}));
	}

	public void DropPlant(int nextCherry) {
		if (!lastGround) {
			bottles.ShakeBottles ();
			return;
		}
		// Asking for the group already shown does nothing.
		if (isCherrying || lastCherry == nextCherry) {
			return;
		}
		isCherrying = true;

		HideOldCherries(() => {
			AudioSource.PlayClipAtPoint(audioPlant, new Vector3(0, 0, 0));
			FadeCherries (nextCherry, 0.3f, 0, 1);

			foreach (Transform cherry in cherries[nextCherry]) {
				// Each child falls 3 units with a random duration and delay. HideOldCherries later
				// lowers the group 1 and raises it 4, a net +3 that offsets this fall.
				iTweenExtensions.MoveBy(cherry.gameObject, new Vector3(0, -3, 0), Random.Range(0.2f, 0.4f), Random.Range(0f, 0.2f), EaseType.easeOutSine);
			}
			lastCherry = nextCherry;

			StartCoroutine(WaitThenCallback(0.7f, () => {
				isCherrying = false;
			}));
		});
	}

	/// <summary>
	/// With nothing shown, the callback runs at once. Otherwise the group fades over 0.2 s and
	/// sinks 1; after 0.35 s it is lifted, then the callback runs.
	/// </summary>
	void HideOldCherries(System.Action callback) {
		if (lastCherry == -1) {
			callback();
			return;
		}

		FadeCherries (lastCherry, 0.2f, 1, 0);

		iTweenExtensions.MoveBy(cherries[lastCherry].gameObject, new Vector3(0, -1, 0), 0.3f, 0, EaseType.easeOutSine);

		StartCoroutine(WaitThenCallback(0.35f, () => {
			// This must run before callback, because MakeGround's callback sets lastCherry to -1,
			// which would no longer index cherries.
			iTweenExtensions.MoveBy(cherries[lastCherry].gameObject, new Vector3(0, 4, 0), 0.1f, 0, EaseType.easeOutSine);
			callback();
		}));
	}

	/// <summary>
	/// Collects each child's Sprite into the shared tmpCherries buffer, then tweens one value from
	/// from to to. iTween calls updateValue by name on this object at each step.
	/// </summary>
	void FadeCherries(int index, float time, float from, float to) {
		int i = 0;
		foreach (Transform child in cherries[index]) {
			tmpCherries [i++] = child.Find ("Sprite").gameObject.GetComponent<tk2dSprite> ();
		}

		iTween.ValueTo(gameObject, iTween.Hash(
			"from", from,
			"to", to,
			"time", time,
			"onupdatetarget", gameObject,
			"onupdate", "updateValue",
			"easetype", iTween.EaseType.easeOutQuad
		));
	}

	/// <summary>
	/// Sets all six buffered sprites to white with the given alpha, so each cherry group is
	/// expected to have six children.
	/// </summary>
	void updateValue(float alpha){
		tmpCherries [0].color = new Color (1, 1, 1, alpha);
		tmpCherries [1].color = new Color (1, 1, 1, alpha);
		tmpCherries [2].color = new Color (1, 1, 1, alpha);
		tmpCherries [3].color = new Color (1, 1, 1, alpha);
		tmpCherries [4].color = new Color (1, 1, 1, alpha);
		tmpCherries [5].color = new Color (1, 1, 1, alpha);
	}
}
