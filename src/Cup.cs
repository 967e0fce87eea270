/*
 * Toggles a cup between empty and filled when touched, using the ground and cherry choices held in
 * the shared Cups object. Show grows the chosen ground layer from zero height and drops in one
 * item from the chosen cherry row. Hide reverses both, and when its 0.7 s lock ends it lifts the
 * item back and moves on to the next item in that row. With no ground chosen, a touch shakes the
 * bottles instead. isGrowing blocks touches until each transition's callback runs.
 */
using UnityEngine;

public class Cup : GameBehaviour {
	public Cups cups;
	public Bottles bottles;
	public AudioClip audioCreate;
	public AudioClip audioDestroy;

	private bool isGrown;
	private bool isGrowing;

	private GameObject[] ground = new GameObject[3];
	/// <summary>
	/// Index of the ground shown by the last Show, kept so Hide shrinks that layer even if the
	/// choice in Cups has changed since. It stays -1 until the first fill.
	/// </summary>
	private int lastGround = -1;

	private GameObject[,] cherries = new GameObject[3,3];
	private int lastCherry = -1;
	/// <summary>
	/// Column in the cherries grid, cycled 0, 1, 2 by Hide.
	/// </summary>
	private int cherryInRow;

	private int nextBerry;
	private int nextFlower;
	private int nextLeaf;
	
	void Start () {
		ground[0] = transform.Find("Ground/Mud").gameObject;
		ground[1] = transform.Find("Ground/Rock").gameObject;
		ground[2] = transform.Find("Ground/Sand").gameObject;

		// A y scale of zero keeps every ground layer flat until Show grows it.
		ground[0].transform.localScale = new Vector3(1, 0, 1);
		ground[1].transform.localScale = new Vector3(1, 0, 1);
		ground[2].transform.localScale = new Vector3(1, 0, 1);

		cherries[0, 0] = transform.Find("Cherries/Berries/Berry 1").gameObject;
		cherries[0, 1] = transform.Find("Cherries/Berries/Berry 2").gameObject;
		cherries[0, 2] = transform.Find("Cherries/Berries/Berry 3").gameObject;
		
		cherries[1, 0] = transform.Find("Cherries/Flowers/Flower Pink").gameObject;
		cherries[1, 1] = transform.Find("Cherries/Flowers/Flower White").gameObject;
		cherries[1, 2] = transform.Find("Cherries/Flowers/Flower Yellow").gameObject;
		
		cherries[2, 0] = transform.Find("Cherries/Leaves/Leaf 1").gameObject;
		cherries[2, 1] = transform.Find("Cherries/Leaves/Leaf 2").gameObject;
		cherries[2, 2] = transform.Find("Cherries/Leaves/Leaf 3").gameObject;
	}

	public void Touched () {
		if (isGrowing) { return; }

		if (isGrown) {
			Hide();
		} else {
			Show();
		}
	}
	
	void Show () {
		// Returns before setting any flag, so the cup stays empty and the next touch tries again.
		if (cups.nextGround == -1) {
			bottles.ShakeBottles();
			return;
		}

		AudioSource.PlayClipAtPoint(audioCreate, new Vector3(0,0,0));

		isGrowing = true;
		isGrown = true;

		lastGround = cups.nextGround;
		
		ground[lastGround].ScaleTo(new Vector3(1, 1, 1), 0.6f, 0f);
		
		if (cups.nextCherry != -1) {
			lastCherry = cups.nextCherry;

			// cherryInRow picks one of the three items in the row chosen by cups.nextCherry.
			FadeTo(cherries[lastCherry, cherryInRow], 0.3f, 0f, 1f);
			cherries[lastCherry, cherryInRow].MoveBy(new Vector3(0, -2f, 0), 0.3f, 0f, iTween.EaseType.linear);
		}
		
		StartCoroutine(WaitThenCallback(0.7f, delegate {
			isGrowing = false;
		}));
	}

	void Hide () {
		AudioSource.PlayClipAtPoint(audioDestroy, new Vector3(0,0,0));

		isGrowing = true;
		isGrown = false;
		
		if (lastGround != -1) {
			ground[lastGround].ScaleTo(new Vector3(1, 0, 1), 0.6f, 0f);
		}

		if (lastCherry != -1) {
			FadeTo(cherries[lastCherry, cherryInRow], 0.3f, 1f, 0f);
			// Drops 0.5 further while fading. Together with Show's drop of 2, this is undone by
			// the 2.5 lift below, so the item is back at its start height for its next Show.
			cherries[lastCherry, cherryInRow].MoveBy(new Vector3(0, -0.5f, 0), 0.1f, 0f, iTween.EaseType.linear);
		}
		
		StartCoroutine(WaitThenCallback(0.7f, delegate {
			if (lastCherry != -1) {
				cherries[lastCherry, cherryInRow].MoveBy(new Vector3(0, 2.5f, 0), 0.1f, 0f, iTween.EaseType.linear);
				// Advances after the lift, so the next fill from this row shows the following
				// item, wrapping from 2 to 0.
				cherryInRow = (cherryInRow + 1) % 3;
			}

			isGrowing = false;
		}));
	}
}
