/*
 * Shared choices that Cup reads; -1 in either field means none chosen.
 */
using UnityEngine;

public class Cups : GameBehaviour {
	public int nextGround = -1;
	public int nextCherry = -1;
}
