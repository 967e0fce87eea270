/*
 * Opens the "IAP" scene behind the parental gate, first saving the current scene name under
 * "LastLevel".
 */
using UnityEngine;

public class LoadStoreScene : GameBehaviour
{
    private ParentalGate gate;

    void Start()
    {
        gate = GameObject.Find("Parental Control").GetComponent<ParentalGate>();
    }

	public void Load()
	{
        gate.ProtectFromKids(null, () => {
		    PlayerPrefs.SetString("LastLevel", Application.loadedLevelName);
		    Application.LoadLevel("IAP");
        });
	}
}
