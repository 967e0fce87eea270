/*
 * Forwards a 2D trigger entry to a named method on Target and passes the entering GameObject. It
 * can be limited to objects with a given tag.
 */
using UnityEngine;
using System;
using System.Reflection;

public class Trigger : GameBehaviour
{
	
	public string MethodName;
	public MonoBehaviour Target;
    public string Tag;

	void OnTriggerEnter2D(Collider2D other) {
		OnColliderEnter2D(other.gameObject);
	}

	void OnColliderEnter2D(GameObject other) {
        // An empty Tag accepts any object; otherwise the tag must match exactly.
        if (Tag.Length>0 && other.tag != Tag)
            return;
		
		if (MethodName.Length == 0) {
			Debug.LogWarning("You need to provide method name for trigger event!");
			return;
		}
		
        Type type = Target.GetType();
        if (type.GetMethod(MethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null) {
                Target.SendMessage(MethodName, other);
        } else {
            Debug.LogWarning(type+" has no method '"+MethodName+"'!");
		}
		
	}
}
