/*
 * Passes this key object's name to the parental gate when touched.
 */
using UnityEngine;

public class KeyboardKey : TouchArea
{
    protected override void OnColliderTouch()
    {
        GameObject.Find("Parental Control").GetComponent<ParentalGate>().KeyPressed(transform.name);
    }
}
