/*
 * Writes a string into the TextMesh on this button's own object.
 */
using UnityEngine;

public class UIButton : GameBehaviour {

	public void SetText(string text) {
		GetComponent<TextMesh>().text = text;
	}
}
