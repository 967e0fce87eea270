/*
 * Emits a one-second puff of fume particles with a sound on each call, and ignores calls until
 * that second ends.
 */
using UnityEngine;
using ParticlePlayground;

public class FumeBottle : GameBehaviour {
	public AudioClip audioBottle;

	private bool isFuming;
	private PlaygroundParticlesC fume;

	public void Start () {
		fume = transform.Find("Fume").GetComponent<PlaygroundParticlesC>();

		fume.loop = false;
		// Emission stays off until Fume switches it on.
		fume.emit = false;
	}

	public void Fume () {
		if (isFuming) { return; }

		isFuming = true;

		AudioSource.PlayClipAtPoint(audioBottle, new Vector3(0,0,0));

		fume.emit = true;
		
		StartCoroutine(WaitThenCallback(1f, delegate {
			isFuming = false;
			fume.emit = false;
		}));
	}
}
