/*
 * Holds four TextMesh fields for settings labels and has no behaviour.
 */
using UnityEngine;

public class SettingsTranslator : MonoBehaviour
{
    public TextMesh apps;
    public TextMesh facebook;
    public TextMesh support;
    public TextMesh rate;
}
