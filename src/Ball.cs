/*
 * Plays bounce sounds for a ball and kicks it upward. Start schedules two bounce sounds whose
 * timing depends on isBall. Kick pushes the body with a random sideways force and schedules two
 * more bounce sounds at fixed delays.
 */
using System;
using UnityEngine;

public class Ball : GameBehaviour
{
    public AudioClip audioBounce;
    public bool isBall;
    private Rigidbody2D body;

    void Start()
    {
        body = gameObject.GetComponent<Rigidbody2D>();

        if(isBall)
        {
            StartCoroutine(WaitThenCallback(1.2f, ()=>{
                AudioSource.PlayClipAtPoint(audioBounce, new Vector3(0f, 0f, 0f));
            }));
            StartCoroutine(WaitThenCallback(2.2f, ()=>{
                AudioSource.PlayClipAtPoint(audioBounce, new Vector3(0f, 0f, 0f));
            }));
        }
        else
        {
            StartCoroutine(WaitThenCallback(1.5f, ()=>{
                AudioSource.PlayClipAtPoint(audioBounce, new Vector3(0f, 0f, 0f));
            }));
            StartCoroutine(WaitThenCallback(2.7f, ()=>{
                AudioSource.PlayClipAtPoint(audioBounce, new Vector3(0f, 0f, 0f));
            }));
        }
    }

    public void Kick()
    {
        // Kicks are ignored while the ball is more than 5 units up in local space, so repeated
        // taps do not push it higher while it is above that height.
        if(transform.localPosition.y>5)
            return;

        // The sideways force is picked at random in -500..500 while the upward force is always
        // 1500, so every kick drifts left or right by a different amount.
        body.AddForce(new Vector2(UnityEngine.Random.Range(-500f,500f), 1500f));
        StartCoroutine(WaitThenCallback(1.6f, ()=>{
            AudioSource.PlayClipAtPoint(audioBounce, new Vector3(0f, 0f, 0f));
        }));
        StartCoroutine(WaitThenCallback(2.2f, ()=>{
            AudioSource.PlayClipAtPoint(audioBounce, new Vector3(0f, 0f, 0f));
        }));
    }
}
