/*
 * Calls a named method on a target when a single touch ends over this object's 2D collider.
 * Subclasses can override OnColliderTouch to act without the name.
 */
using UnityEngine;
using System;
using System.Reflection;

public class TouchArea : GameBehaviour
{
	
	public string MethodName;
	public MonoBehaviour target;
	
	
	/**
	 * Override to do something without calling via MethodName and target.
	 */
	protected virtual void OnColliderTouch() {
        if (MethodName.Length == 0)
        {
			Debug.LogWarning("You need to provide method name for touch event!");
			return;
		}

        Type type = target.GetType();
        // Reflection, public or not, is used only to warn when the method is missing; SendMessage
        // performs the actual call.
        if (type.GetMethod(MethodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null) {
                target.SendMessage(MethodName);
        } else {
            Debug.LogWarning(type+" has no method '"+MethodName+"'!");
		}
	}

	void Update () {
		Vector3 point = Vector3.zero;
		if(Input.touchCount == 1) {
			Touch touch = Input.GetTouch(0);
			if(touch.phase == TouchPhase.Ended) {
				point = Camera.main.ScreenToWorldPoint(touch.position);
			}
		}

		// Vector3.zero marks "no touch this frame", so a touch landing exactly on the world origin
		// is ignored.
		if(point != Vector3.zero)
		{
			Vector2 convPoint = new Vector2(point.x, point.y);
            // OverlapPoint returns a single collider, so when several overlap the point only the
            // one it returns reacts.
            if (GetComponent<Collider2D>() != null && GetComponent<Collider2D>() == Physics2D.OverlapPoint(convPoint))
			{
                OnColliderTouch();
			}
		}
	}
}
