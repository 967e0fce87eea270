/*
 * Sets the blackboard's brush colour from one of five chalk pieces. Each public setter writes the
 * colour, shows only that chalk's shadow, and plays a sound while the chalk pops up and drops
 * back.
 */
using UnityEngine;

public class Colors : GameBehaviour
{
    public CPKPicture blackboard;
    public AudioClip AudioChalk;

    public GameObject blueChalk;
    public GameObject blueShadow;
	public GameObject greenChalk;
    public GameObject greenShadow;
    public GameObject pinkChalk;
    public GameObject pinkShadow;
    public GameObject whiteChalk;
    public GameObject whiteShadow;
    public GameObject yellowChalk;
    public GameObject yellowShadow;

    /// <summary>
    /// Colours are written as 0–255 channel values divided by 255, since Color takes values in
    /// 0..1; pink is (221, 59, 136).
    /// </summary>
    public void SetPink() {
        blackboard.brushColor = new Color(221f/255f, 59f/255f, 136f/255f);
        SetActiveShadow(pinkShadow);
        JumpChalk(pinkChalk);
    }

    public void SetWhite() {
        blackboard.brushColor = new Color(1f, 1f, 1f);
        SetActiveShadow(whiteShadow);
        JumpChalk(whiteChalk);
    }

    public void SetYellow() {
        blackboard.brushColor = new Color(226f/255f, 178f/255f, 54f/255f);
        SetActiveShadow(yellowShadow);
        JumpChalk(yellowChalk);
    }

    public void SetBlue() {
        blackboard.brushColor = new Color(5f / 255f, 196f / 255f, 235f / 255f);
        SetActiveShadow(blueShadow);
        JumpChalk(blueChalk);
    }

    public void SetGreen() {
        blackboard.brushColor = new Color(44f/255f, 221f/255f, 53f/255f);
        SetActiveShadow(greenShadow);
        JumpChalk(greenChalk);
    }

    /// <summary>
    /// All five shadows are switched off before the chosen one is switched on, so exactly one shows
    /// even when the same colour is picked twice.
    /// </summary>
    private void SetActiveShadow(GameObject active) {
        blueShadow.SetActive(false);
        greenShadow.SetActive(false);
        pinkShadow.SetActive(false);
        whiteShadow.SetActive(false);
        yellowShadow.SetActive(false);
        active.SetActive(true);
    }

    private void JumpChalk(GameObject chalk) {
        AudioSource.PlayClipAtPoint(AudioChalk, new Vector3(0f, 0f, 0f));
        // The chalk rises 1 unit over 0.1 s, then from 0.15 s falls 1 unit over 0.3 s, ending
        // where it started.
        iTweenExtensions.MoveBy(chalk, new Vector3(0f, 1f, 0f), 0.1f, 0f, EaseType.easeOutSine);
        iTweenExtensions.MoveBy(chalk, new Vector3(0f, -1f, 0f), 0.3f, 0.15f, EaseType.linear);
    }
}
