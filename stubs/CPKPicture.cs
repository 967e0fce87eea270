// Stand-in for the painting asset: a grid of cells over the object's collider; while a finger is
// held on it, the cell under the finger takes the brush colour. Nothing is drawn.
using UnityEngine;

public class CPKPicture : MonoBehaviour {
	public const int Columns = 16, Rows = 12;

	public Color brushColor = new Color(1, 1, 1, 1);
	/// <summary>
	/// Row by row from the bottom left; a cell never painted is clear (alpha 0).
	/// </summary>
	public readonly Color[] cells = new Color[Columns * Rows];

	void Update () {
		Collider2D area = GetComponent<Collider2D>();
		if (Input.touchCount == 0 || area == null) return;
		Vector3 point = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
		if (!area.OverlapPoint(point)) return;
		Bounds box = area.bounds;
		int column = System.Math.Min(Columns - 1, (int)((point.x - box.min.x) / box.size.x * Columns));
		int row = System.Math.Min(Rows - 1, (int)((point.y - box.min.y) / box.size.y * Rows));
		cells[row * Columns + column] = brushColor;
	}

	public void Clear () {
		System.Array.Clear(cells, 0, cells.Length);
	}
}
