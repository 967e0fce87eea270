/*
 * Animates a boy raising a telescope when tapped. The arm and head tween out and back, one of two
 * clips plays in alternation, and further taps are ignored until the 3.6 s sequence ends.
 */
using UnityEngine;

public class TelescopeBoy : GameBehaviour
{
    public AudioClip AudioTelescope1;
    public AudioClip AudioTelescope2;

    bool playFirstAudio = true;
    bool isAnimating;

    GameObject arm;
    GameObject head;

    Quaternion defaultArmRotation;
    Quaternion defaultHeadRotation;

    void Start()
    {
        arm = transform.Find("Arm").gameObject;
        head = transform.Find("Head").gameObject;

        defaultArmRotation = arm.transform.localRotation;
        defaultHeadRotation = head.transform.localRotation;
    }

    public void BoyTap()
    {
        if (isAnimating)
            return;

        isAnimating = true;

        // The sound comes 0.7 s in and switches between the two clips on each accepted tap.
        StartCoroutine(WaitThenCallback(0.7f, () =>
        {
            if (playFirstAudio)
                AudioSource.PlayClipAtPoint(AudioTelescope1, new Vector3(0, 0, 0));
            else
                AudioSource.PlayClipAtPoint(AudioTelescope2, new Vector3(0, 0, 0));

            playFirstAudio = !playFirstAudio;
        }));

        // The arm turns 45° and the head 10°; the returns start at 3 s with the opposite amounts.
        iTweenExtensions.RotateBy(arm, new Vector3(0, 0, 45f / 360), 0.5f, 0f, EaseType.linear);
        iTweenExtensions.RotateBy(head, new Vector3(0, 0, -10f / 360), 0.3f, 0.2f, EaseType.linear);

        iTweenExtensions.RotateBy(arm, new Vector3(0, 0, -45f / 360), 0.5f, 3f, EaseType.linear);
        iTweenExtensions.RotateBy(head, new Vector3(0, 0, 10f / 360), 0.3f, 3f, EaseType.linear);

        StartCoroutine(WaitThenCallback(3.6f, () =>
        {
            // Snapping to the stored rotations clears any drift left by the paired relative tweens
            // before taps are accepted again.
            arm.transform.localRotation = defaultArmRotation;
            head.transform.localRotation = defaultHeadRotation;
            isAnimating = false;
        }));
    }
}
