// The example host: it starts the game at its first level, Menu, as the engine does, and reads
// typed commands until input ends:
//   tap PATH        one finger taps the object's collider (press, release the next frame)
//   drag PATH X Y   presses on it, moves to world point X Y over a few frames, releases
//   wait SECONDS    runs frames
//   show PATH       prints the object's state and its components' visible state
// PATH names an object from its root, such as "Parental Control/5". What the game does comes out as
// the engine stand-in's lines: level, sound, url, analytics, log, warning. Tests call the same methods.
using System;
using System.Globalization;
using System.Text;
using ParticlePlayground;
using UnityEngine;

public static class Program {
	const int DragFrames = 10;

	public static void Main () {
		Load("Menu");
		string line;
		while ((line = Console.ReadLine()) != null) Run(line.Trim());
	}

	static void Run (string line) {
		string[] words = line.Split(' ');
		string rest = line.Substring(words[0].Length).Trim();
		try {
			switch (words[0]) {
				case "": break;
				case "tap": Tap(rest); break;
				case "wait": Wait(Number(rest)); break;
				case "show": Console.Write(Show(rest)); break;
				case "drag":
					Drag(string.Join(" ", words, 1, words.Length - 3), Number(words[words.Length - 2]), Number(words[words.Length - 1]));
					break;
				default: throw new FormatException();
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException) {
			Console.WriteLine("usage: tap PATH | drag PATH X Y | wait SECONDS | show PATH");
		}
	}

	static float Number (string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Loads the level as the engine does at a level change.
	/// </summary>
	public static void Load (string level) {
		Scenes.Register();
		Engine.Load(level);
	}

	public static void Tap (string path) {
		Collider2D area = Area(path);
		if (area == null) return;
		Engine.Press(ScreenPoint(area.bounds.center));
		Engine.Frame();
		Engine.Release();
		Engine.Frame();
	}

	public static void Drag (string path, float x, float y) {
		Collider2D area = Area(path);
		if (area == null) return;
		Vector3 from = area.bounds.center, to = new Vector3(x, y, from.z);
		Engine.Press(ScreenPoint(from));
		Engine.Frame();
		for (int i = 1; i <= DragFrames; i++) {
			Engine.Move(ScreenPoint(from + (to - from) * ((float)i / DragFrames)));
			Engine.Frame();
		}
		Engine.Release();
		Engine.Frame();
	}

	public static void Wait (float seconds) {
		for (int i = (int)Math.Round(seconds / Engine.FrameTime); i > 0; i--) Engine.Frame();
	}

	public static string Show (string path) {
		GameObject go = Find(path);
		if (go == null) return "";
		Transform t = go.transform;
		var text = new StringBuilder(string.Format("{0}: {1}, position {2}, rotation {3}, scale {4}\n",
			path, go.activeInHierarchy ? "active" : "inactive", t.position, t.rotation.eulerAngles, t.localScale));
		Line<tk2dSprite>(go, text, c => "sprite " + c.spriteName + " alpha " + c.color.a.ToString("F2", CultureInfo.InvariantCulture) + " order " + c.SortingOrder);
		Line<tk2dSpriteAnimator>(go, text, c => "clip " + c.clip);
		Line<Animator>(go, text, c => "trigger " + c.trigger + " speed " + c.speed.ToString(CultureInfo.InvariantCulture));
		Line<TextMesh>(go, text, c => "text " + c.text);
		Line<tk2dTextMesh>(go, text, c => "text " + c.text);
		Line<PlaygroundParticlesC>(go, text, c => "emit " + c.emit);
		Line<AudioSource>(go, text, c => "playing " + c.isPlaying);
		Line<Rigidbody2D>(go, text, c => "velocity " + c.velocity + (c.isKinematic ? " kinematic" : ""));
		Line<WheelJoint2D>(go, text, c => "motor speed " + c.motor.motorSpeed.ToString("F2", CultureInfo.InvariantCulture));
		Line<CPKPicture>(go, text, c => "painted " + Array.FindAll(c.cells, cell => cell.a > 0).Length + " cells, brush " + c.brushColor);
		return text.ToString();
	}

	static void Line<T> (GameObject go, StringBuilder text, Func<T, string> describe) where T : class {
		T component = go.GetComponent<T>();
		if (component != null) text.Append("  ").Append(describe(component)).Append('\n');
	}

	/// <summary>
	/// The object at the path from its root; the root must be active.
	/// </summary>
	public static GameObject Find (string path) {
		string[] names = path.Split('/', 2);
		GameObject root = GameObject.Find("/" + names[0]);
		Transform found = root == null ? null : names.Length == 1 ? root.transform : root.transform.Find(names[1]);
		if (found == null) Console.WriteLine("not found: " + path);
		return found == null ? null : found.gameObject;
	}

	static Collider2D Area (string path) {
		GameObject go = Find(path);
		Collider2D area = go == null ? null : go.GetComponent<Collider2D>();
		if (go != null && area == null) Console.WriteLine("nothing to touch on " + path);
		return area;
	}

	static Vector2 ScreenPoint (Vector3 world) {
		Camera camera = Camera.main;
		Vector3 eye = camera.transform.position;
		return new Vector2(
			((world.x - eye.x) / (2 * camera.orthographicSize * camera.aspect) + 0.5f) * Screen.width,
			((world.y - eye.y) / (2 * camera.orthographicSize) + 0.5f) * Screen.height);
	}
}
