// Stand-in for the engine's player loop: frames on a simulated clock (1/30 s each, no real
// waiting), script messages found by name, coroutines, one-finger input with mouse messages,
// destroys at frame end and level loading from the builders that the host registers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public const float FrameTime = 1f / 30;

		/// <summary>
		/// The host's level builders by name; a builder makes the level's objects and wires them.
		/// </summary>
		public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static bool building;
		internal static int frame;
		internal static string pendingLevel;
		static readonly List<Routine> routines = new List<Routine>();
		static List<Action> later = new List<Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static GameObject pressed;

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double resumeAt;
		}

		internal static double now { get { return frame / 30.0; } }

		/// <summary>
		/// Empties the scene and starts the clock, input, stored settings and random numbers anew.
		/// </summary>
		public static void Reset () {
			ClearScene();
			frame = 0;
			pendingLevel = null;
			later.Clear();
			Input.queue.Clear();
			Input.current = null;
			PlayerPrefs.values.Clear();
			Random.generator = new System.Random(1);
			Application.loadedLevelName = null;
		}

		/// <summary>
		/// Destroys the scene and builds the named level; fields are wired before any Awake.
		/// </summary>
		public static void Load (string level) {
			if (!Levels.ContainsKey(level)) {
				Console.WriteLine("error Level '" + level + "' is not in the build");
				return;
			}
			ClearScene();
			Application.loadedLevelName = level;
			Console.WriteLine("level " + level);
			building = true;
			try {
				Levels[level]();
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && go.activeInHierarchy) Activate(go);
			}
		}

		static void ClearScene () {
			foreach (GameObject go in objects.ToArray()) {
				if (go.transform.parent == null && go.activeInHierarchy) Deactivate(go);
			}
			foreach (GameObject go in objects.ToArray()) Gone(go);
			objects.Clear();
			routines.Clear();
			destroyQueue.Clear();
			pressed = null;
		}

		public static void Press (Vector2 screenPoint) { Input.queue.Enqueue(new Touch { position = screenPoint, phase = TouchPhase.Began }); }
		public static void Move (Vector2 screenPoint) { Input.queue.Enqueue(new Touch { position = screenPoint, phase = TouchPhase.Moved }); }

		public static void Release () {
			Touch last = Input.queue.Count > 0 ? Input.queue.ToArray()[Input.queue.Count - 1] : Input.current.GetValueOrDefault();
			Input.queue.Enqueue(new Touch { position = last.position, phase = TouchPhase.Ended });
		}

		/// <summary>
		/// One frame: input, Start, mouse messages, Update, coroutines whose wait has passed,
		/// physics, destroys, then a pending level load.
		/// </summary>
		public static void Frame () {
			frame++;
			List<Action> answers = later;
			later = new List<Action>();
			Input.Step();
			foreach (Component component in Running()) {
				if (!component.started && Alive(component)) {
					component.started = true;
					Send(component, "Start");
				}
			}
			MouseMessages();
			foreach (Component component in Running()) {
				if (component.started && Alive(component)) Send(component, "Update");
			}
			foreach (Action answer in answers) answer();
			RunRoutines();
			Rigidbody2D.Simulate(FrameTime);
			foreach (Object obj in destroyQueue.ToArray()) DestroyNow(obj);
			destroyQueue.Clear();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		/// <summary>
		/// Runs the action on the next frame, with the coroutines, as a service answers.
		/// </summary>
		internal static void Later (Action action) { later.Add(action); }

		static List<Component> Running () {
			var running = new List<Component>();
			foreach (GameObject go in objects) {
				if (go.activeInHierarchy) running.AddRange(go.components.FindAll(c => c.awoken));
			}
			return running;
		}

		static bool Alive (Component component) {
			return !component.destroyed && component.gameObject.components.Contains(component) && component.gameObject.activeInHierarchy;
		}

		static void MouseMessages () {
			if (Input.touchCount == 0 || Camera.main == null) return;
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began) {
				Collider2D hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(touch.position));
				pressed = hit ? hit.gameObject : null;
				Broadcast(pressed, "OnMouseDown", null);
			} else if (touch.phase == TouchPhase.Moved) {
				Broadcast(pressed, "OnMouseDrag", null);
			} else {
				Broadcast(pressed, "OnMouseUp", null);
				pressed = null;
			}
		}

		internal static void Broadcast (GameObject go, string message, object value) {
			if (go && go.activeInHierarchy) go.SendMessage(message, value);
		}

		/// <summary>
		/// Calls the named method, private ones too, found on the component's type or its bases,
		/// most derived first.
		/// </summary>
		internal static void Send (Component component, string message, object value = null) {
			MethodInfo method = Method(component.GetType(), message);
			if (method == null) return;
			try {
				method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine("error " + e.InnerException);
			}
		}

		static MethodInfo Method (Type type, string name) {
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			for (Type t = type; found == null && t != typeof(Component); t = t.BaseType) {
				found = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
					m => m.Name == name && m.GetParameters().Length <= 1);
			}
			methods[(type, name)] = found;
			return found;
		}

		/// <summary>
		/// Awake (once) and OnEnable for the components of an object that has become active, and
		/// its active children; while a level is built they wait for its end.
		/// </summary>
		internal static void Activate (GameObject go) {
			if (building) return;
			foreach (Component component in go.components.ToArray()) Enable(component);
			foreach (Transform child in go.transform) {
				if (child.gameObject.activeSelf) Activate(child.gameObject);
			}
		}

		internal static void Enable (Component component) {
			if (!component.awoken) {
				component.awoken = true;
				Send(component, "Awake");
			}
			if (!component.enabled && Alive(component)) {
				component.enabled = true;
				Send(component, "OnEnable");
			}
		}

		internal static void Deactivate (GameObject go) {
			foreach (Component component in go.components.ToArray()) Disable(component);
			foreach (Transform child in go.transform) {
				if (child.gameObject.activeSelf) Deactivate(child.gameObject);
			}
		}

		internal static void Disable (Component component) {
			routines.RemoveAll(r => ReferenceEquals(r.owner, component));
			if (component.enabled) {
				component.enabled = false;
				Send(component, "OnDisable");
			}
		}

		static void DestroyNow (Object obj) {
			GameObject go = obj as GameObject;
			Component component = obj as Component;
			if (component) {
				Disable(component);
				component.gameObject.components.Remove(component);
				component.destroyed = true;
			} else if (go) {
				if (go.activeInHierarchy) Deactivate(go);
				go.transform.SetParent(null);
				Gone(go);
			}
		}

		static void Gone (GameObject go) {
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component component in go.components) component.destroyed = true;
			foreach (Transform child in go.transform) Gone(child.gameObject);
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator steps) {
			Routine routine = new Routine { owner = owner, steps = steps };
			if (Step(routine)) routines.Add(routine);
		}

		static bool Step (Routine routine) {
			try {
				if (!routine.steps.MoveNext()) return false;
			} catch (Exception e) {
				Console.WriteLine("error " + e);
				return false;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.resumeAt = wait != null ? now + wait.seconds : now + FrameTime / 2;
			return true;
		}

		static void RunRoutines () {
			foreach (Routine routine in routines.ToArray()) {
				if (!routines.Contains(routine) || now < routine.resumeAt - 1e-5) continue;
				if (!Step(routine)) routines.Remove(routine);
			}
		}
	}

	public static class Time {
		public static float time { get { return (float)Engine.now; } }
	}
}
