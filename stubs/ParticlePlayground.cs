// Stand-in for the Particle Playground plug-in: a particle system keeps whether it emits and loops;
// it draws nothing.
using UnityEngine;

namespace ParticlePlayground {
	public class PlaygroundParticlesC : MonoBehaviour {
		public bool emit = true;
		public bool loop = true;
	}
}
