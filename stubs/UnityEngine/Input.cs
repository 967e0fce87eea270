// Stand-in for the engine's input, screen and camera: one finger that the host presses, moves and
// releases (the mouse follows it, as on a phone), a 1024x768 screen at 132 dpi, and an
// orthographic camera.
using System.Collections.Generic;

namespace UnityEngine {
	public enum TouchPhase { Began, Moved, Ended }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input {
		internal static readonly Queue<Touch> queue = new Queue<Touch>();
		internal static Touch? current;

		public static int touchCount { get { return current == null ? 0 : 1; } }
		public static Touch[] touches { get { return current == null ? new Touch[0] : new[] { current.Value }; } }
		public static Vector3 mousePosition { get; private set; }

		public static Touch GetTouch (int index) { return current.Value; }
		public static bool GetMouseButtonDown (int button) { return current != null && current.Value.phase == TouchPhase.Began; }
		public static bool GetMouseButtonUp (int button) { return current != null && current.Value.phase == TouchPhase.Ended; }

		/// <summary>
		/// Takes the next queued event; a finger held with none queued counts as moved.
		/// </summary>
		internal static void Step () {
			if (queue.Count > 0) current = queue.Dequeue();
			else if (current != null && current.Value.phase != TouchPhase.Ended) current = new Touch { position = current.Value.position, phase = TouchPhase.Moved };
			else current = null;
			if (current != null) mousePosition = current.Value.position;
		}
	}

	/// <summary>
	/// The stand-in device's screen; a test may change it.
	/// </summary>
	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
		public static float dpi = 132;
	}

	public class Camera : Component {
		public float orthographicSize = 5;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>
		/// The active camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				GameObject go = Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy);
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		/// <summary>
		/// Orthographic: the screen's z is the distance in front of the camera.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 point) {
			Vector3 eye = transform.position;
			return new Vector3(
				eye.x + (point.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
				eye.y + (point.y / Screen.height - 0.5f) * 2 * orthographicSize,
				eye.z + point.z);
		}
	}
}
