/*
 * On wake, places the button near the left screen edge; when pressed, returns to the stored level
 * from Settings, otherwise to the menu.
 */
using UnityEngine;

public class BackButton : GameBehaviour {

	// Use this for initialization
	void Awake () {
		float ySpace = 2;

		Camera cam = Camera.main;
		// Takes half the visible width minus the spacing, floors it to tenths and negates it; for
		// example, size 5 and aspect 1.5 give -5.5.
		transform.localPosition = new Vector3(-Mathf.Floor(10 * (cam.orthographicSize * cam.aspect - ySpace)) / 10,
		                                      transform.localPosition.y, transform.localPosition.z);
	}
	
	public void BackToMenu ()
	{
		if(Application.loadedLevelName == "Settings")
			Application.LoadLevel(PlayerPrefs.GetString("LastLevel"));
		else
			Application.LoadLevel("Menu");
	}
}
