/*
 * Opens the parental gate first; only a correct answer stores the current scene name under
 * LastLevel and loads the Settings scene.
 */
using UnityEngine;

public class LoadSettingsScene : GameBehaviour
{
    ParentalGate gate;

    void Start()
    {
        gate = GameObject.Find("Parental Control").GetComponent<ParentalGate>();
    }

    public void ShowParental()
    {
        gate.ProtectFromKids(null, () =>
        {
            PlayerPrefs.SetString("LastLevel", Application.loadedLevelName);
            Application.LoadLevel("Settings");
        });
    }
}
