/*
 * Starts a child's jump and passes a completion callback that does nothing.
 */
using UnityEngine;

public class Children : GameBehaviour {

	static System.Action cs;

	public void Jump (IChildBehaviour child) {
		child.Jump(()=>{});
	}
}
