/*
 * Cycles five Swimmer children through a queue, one slide per Swim call, with sounds and a
 * particle splash. isAnimating ignores further Swim calls for 2.5 s. nextSwimmer indexes the front
 * swimmer, and all indices wrap modulo totalSwimmers.
 */
using UnityEngine;
using ParticlePlayground;

public class Swimmers : GameBehaviour
{
    public AudioClip AudioDown;
    public AudioClip AudioSplash;

    PlaygroundParticlesC splash;

    int nextSwimmer;
    bool isAnimating;

    Swimmer[] swimmers = new Swimmer[5];
    int totalSwimmers = 5;
    bool nextLeft = true;

    void Start()
    {
        swimmers[0] = transform.Find("Swimmer 1").GetComponent<Swimmer>();
        swimmers[1] = transform.Find("Swimmer 2").GetComponent<Swimmer>();
        swimmers[2] = transform.Find("Swimmer 3").GetComponent<Swimmer>();
        swimmers[3] = transform.Find("Swimmer 4").GetComponent<Swimmer>();
        swimmers[4] = transform.Find("Swimmer 5").GetComponent<Swimmer>();

        swimmers[0].Init(0);
        swimmers[1].Init(1);
        swimmers[2].Init(2);
        swimmers[3].Init(3);
        swimmers[4].Init(4);

        splash = transform.Find("Splash").GetComponent<PlaygroundParticlesC>();
        splash.loop = false;
        splash.emit = false;
    }

    public void Swim()
    {
        if (isAnimating)
            return;

        isAnimating = true;
        swimmers[nextSwimmer].Slide();

        StartCoroutine(WaitThenCallback(0.5f, () =>
        {
            AudioSource.PlayClipAtPoint(AudioDown, new Vector3(0, 0, 0));

            // On the first call swimmer 0 slides, swimmer 1 moves in from the left, swimmer 2
            // fades in and swimmer 3 moves left; on the next call swimmer 4 moves right.
            swimmers[(nextSwimmer + 1) % totalSwimmers].PrepareForSlide();
            swimmers[(nextSwimmer + 2) % totalSwimmers].FadeIn();

            if (nextLeft)
                swimmers[(nextSwimmer + 3) % totalSwimmers].MoveToLeft();
            else
                swimmers[(nextSwimmer + 3) % totalSwimmers].MoveToRight();

            nextLeft = !nextLeft;

            // Advanced only here, after the other swimmers have been moved; isAnimating keeps Swim
            // from reading it earlier.
            nextSwimmer = (nextSwimmer + 1) % totalSwimmers;
        }));

        StartCoroutine(WaitThenCallback(1.4f, () =>
        {
            AudioSource.PlayClipAtPoint(AudioSplash, new Vector3(0, 0, 0));
            splash.emit = true;
        }));

        StartCoroutine(WaitThenCallback(2.5f, () =>
        {
            // Also ends the lock, while Slide's own reset of the slider runs later, at 5 s.
            splash.emit = false;
            isAnimating = false;
        }));
    }
}
