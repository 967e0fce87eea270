// Stand-in for the engine's sound, animation and text: a played clip prints "sound NAME", an
// animator keeps its speed and last trigger, a text mesh keeps its text. Nothing is heard or drawn.
using System;

namespace UnityEngine {
	public class AudioClip : Object {}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position) {
			Console.WriteLine("sound " + (clip ? clip.name : ""));
		}
	}

	public class Animator : Component {
		public float speed = 1;
		public string trigger;

		public void SetTrigger (string name) { trigger = name; }
	}

	public class TextMesh : Component {
		public string text = "";
	}
}
