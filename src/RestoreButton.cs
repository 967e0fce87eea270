using UnityEngine;

public class RestoreButton : GameBehaviour
{
	// Use this for initialization
	void Start () {
		// The label is translated once, at start.
		GetComponent<UIButton>().SetText(Translator.Instance.Translate("Restore now!"));
	}
}
