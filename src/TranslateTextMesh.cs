/*
 * At start, replaces the attached TextMesh's text with its Translator entry.
 */
using UnityEngine;

public class TranslateTextMesh : GameBehaviour
{
    void Start()
    {
        TextMesh txt = GetComponent<TextMesh>();
        txt.text = Translator.Instance.Translate(txt.text);
    }
}
