/*
 * Moves one list element to a new index by removing it, then reinserting it there.
 */
using UnityEngine;
using System.Collections.Generic;

public static class ArrayMoveExtension {
	public static void Move<T>(this List<T> list, int oldIndex, int newIndex) {
		T element = list[oldIndex];
		list.RemoveAt(oldIndex);
		list.Insert(newIndex, element);
	}
}
