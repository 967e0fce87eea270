// Stand-in for the 2D Toolkit sprite plug-in: sprites keep their name, colour, sorting order and
// size, animators keep the clip they play, text meshes keep their text. Nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public Color color = new Color(1, 1, 1, 1);
	public int SortingOrder;
	public string spriteName;
	public Vector2 size = new Vector2(1, 1);

	public void SetSprite (string name) { spriteName = name; }

	/// <summary>
	/// The sprite's own size, centred on its object, in its own units.
	/// </summary>
	public Bounds GetUntrimmedBounds () { return new Bounds(Vector3.zero, size); }
}

public class tk2dSpriteAnimator : MonoBehaviour {
	public string clip;

	public void Play (string name) { clip = name; }
}

public class tk2dTextMesh : MonoBehaviour {
	public string text = "";
}

public static class tk2dSystem {
	/// <summary>
	/// The art size in use: "1x", "2x" or "4x".
	/// </summary>
	public static string CurrentPlatform;
}
