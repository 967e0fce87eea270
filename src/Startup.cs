/*
 * At launch, caps the frame rate at 30, sets the tk2d platform and destroys the launch placeholder
 * object.
 */
using UnityEngine;

public class Startup : GameBehaviour {

	void Awake () {
		Application.targetFrameRate = 30;
		tk2dSystem.CurrentPlatform = PlatformUtils.GetCurrentPlatform();
		Destroy(GameObject.Find ("#Destroy on Launch"));
	}
}
