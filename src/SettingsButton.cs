/*
 * On wake, positions the button from the camera's visible width; when pressed, it loads the
 * Settings level.
 */
using UnityEngine;

public class SettingsButton : GameBehaviour {

	// Use this for initialization
	void Awake () {
		float ySpace = 6;
		
		// On the menu, the spacing is 2; elsewhere it is 6, so size 5 and aspect 1.5 give -1.5.
		if (Application.loadedLevelName == "Menu")
			ySpace = 2;
		
		Camera cam = Camera.main;
		transform.localPosition = new Vector3(-Mathf.Floor(10 * (cam.orthographicSize * cam.aspect - ySpace)) / 10,
		                                      transform.localPosition.y, transform.localPosition.z);
	}

	public void OpenSettings()
	{
		Application.LoadLevel("Settings");
	}
}
