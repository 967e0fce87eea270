using UnityEngine;

public class LockedControl : GameBehaviour {
	
	// Use this for initialization
	void Start () {
		// Lock overlays are removed only at start; a purchase later in the same scene leaves them.
		if (IAPStorage.IsPurchased())
			Destroy(gameObject);
	}
}
