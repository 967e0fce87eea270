/*
 * Main menu: destroys the object named #Locks when IAPStorage reports a purchase, and loads one
 * named scene per button method.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	void Start () {
		if (IAPStorage.IsPurchased()) {
			Destroy(GameObject.Find("#Locks"));
		}
	}
	
	public void LoadBlackboard () {
		LoadScene("Blackboard");
	}
	
	public void LoadCastle () {
		LoadScene("Castle");
	}
	
	public void LoadFerrisWheel () {
		LoadScene("FerrisWheel");
	}
	
	public void LoadMudKitchen () {
		LoadScene("MudKitchen");
	}
	
	public void LoadPirateShip () {
		LoadScene("PirateShip");
	}
	
	public void LoadSandbox () {
		LoadScene("Sandbox");
	}
	
	private void LoadScene (string scene) {
		// Each name must match a scene included in the build, or the load fails.
		Application.LoadLevel(scene);
	}
}
