/*
 * Clears the blackboard 0.3 s after a tap, playing the sponge sound straight away.
 */
using UnityEngine;

public class Sponge : GameBehaviour
{	
	public CPKPicture blackboard;
    public AudioClip AudioSponge;
	
	public void SpongeTap ()
	{
        StartCoroutine(WaitThenCallback(0.3f, ()=>{
    		blackboard.Clear();
        }));
		AudioSource.PlayClipAtPoint(AudioSponge, new Vector3(0f, 0f, 0f));
	}
}
