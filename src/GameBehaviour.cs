/*
 * Base behaviour giving a coroutine that runs a callback after a delay, and an iTween fade of a
 * tk2d sprite's alpha.
 */
using System;
using System.Collections;
using UnityEngine;

public class	GameBehaviour: MonoBehaviour
{
	public static IEnumerator WaitThenCallback(float time, System.Action callback)
	{
		yield return new WaitForSeconds(time);
		callback();
	}
	
	/// <summary>
	/// Set by FadeTo and read by updateValue on each tween step.
	/// </summary>
	tk2dSprite tmptk2Sprite;
	public void FadeTo(GameObject go, float time, float from, float to)
	{
		tmptk2Sprite = go.GetComponent<tk2dSprite>();
		
		// iTween calls updateValue by name on this object with the eased value.
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", from,
			"to", to,			
			"time", time,
			"onupdatetarget", gameObject,
			"onupdate", "updateValue",
			"easetype", iTween.EaseType.easeOutQuad
			));
	}
	
	void updateValue(float alpha)
	{
		// Skips objects without a sprite; the colour is reset to white, with only alpha tweened.
		if(tmptk2Sprite)
			tmptk2Sprite.color = new Color(1,1,1,alpha);
	}
}
