/*
 * Plays one swimmer's part in a five-slot queue driven by Swimmers. Init places it by slot, and
 * PrepareForSlide, FadeIn, MoveToLeft or MoveToRight move it one slot forward. Slide runs the
 * slide down, the swim away and the reset to the back slot on timed callbacks. Sorting orders rise
 * toward the front slot, and the black body is always one below the main sprite.
 */
using UnityEngine;

public class Swimmer : GameBehaviour
{
    public string number;

    float yOffset;

    GameObject body;
    GameObject bodyBlack;
    tk2dSprite sprite;
    tk2dSprite spriteBlack;

    void Awake()
    {
        // Captured in Awake so both Init and the reset at the end of Slide can restore the
        // starting height.
        yOffset = transform.localPosition.y;

        body = transform.Find("Body").gameObject;
        bodyBlack = transform.Find("Body Black").gameObject;
        sprite = body.GetComponent<tk2dSprite>();
        spriteBlack = bodyBlack.GetComponent<tk2dSprite>();
    }

    public void Init(int position)
    {
        // Slot 0 keeps its scene position, slots 1 and 2 sit at x -1 and x 1, and slots 3 and 4
        // only fade to alpha 0.3.
        switch (position)
        {
            case 0:
                break;
            case 1:
                transform.localPosition = new Vector3(-1, yOffset, 0);
                sprite.color = new Color(1f, 1f, 1f, 0.7f);
                break;
            case 2:
                transform.localPosition = new Vector3(1, yOffset, 0);
                sprite.color = new Color(1f, 1f, 1f, 0.3f);
                break;
            case 3:
                sprite.color = new Color(1f, 1f, 1f, 0.3f);
                break;
            case 4:
                sprite.color = new Color(1f, 1f, 1f, 0.3f);
                break;
        }
    }

    public void Slide()
    {
        iTweenExtensions.MoveBy(gameObject, new Vector3(0, 0.2f, 0), 0.2f, 0f, EaseType.easeOutQuad);
        // Drops by (-4, -21) after the 0.2 s hop; later, at 1.5 s, the swimmer rises by (-4, 4)
        // and swims 17 further left.
        iTweenExtensions.MoveBy(gameObject, new Vector3(-4, -21, 0), 1.2f, 0.22f, EaseType.easeInQuad);
        StartCoroutine(WaitThenCallback(0.3f, () =>
        {
            bodyBlack.SetActive(false);
            sprite.SetSprite("Swimmer_" + number + "_2");
        }));
        StartCoroutine(WaitThenCallback(1.5f, () =>
        {
            sprite.SetSprite("Swimmer_" + number + "_3");
            sprite.SortingOrder = -7;
            spriteBlack.SortingOrder = -8;
            iTweenExtensions.MoveBy(gameObject, new Vector3(-4, 4, 0), 0.5f, 0f, EaseType.linear);
            iTweenExtensions.MoveBy(gameObject, new Vector3(-17, 0, 0), 3f, 0.5f, EaseType.linear);

            // Runs 5 s after Slide starts: the swimmer snaps back to x 0 at its starting height,
            // faint and on frame 1, as the rearmost slot.
            StartCoroutine(WaitThenCallback(3.5f, () =>
            {
                transform.localPosition = new Vector3(0, yOffset, 0);
                bodyBlack.SetActive(true);
                sprite.SetSprite("Swimmer_" + number + "_1");
                sprite.color = new Color(1f, 1f, 1f, 0.3f);
            }));
        }));
    }

    public void PrepareForSlide()
    {
        // Moves toward x 0 from a side slot at -1 or 1.
        if (transform.localPosition.x < 0)
            iTweenExtensions.MoveBy(gameObject, new Vector3(1, 0, 0), 0.5f, 0f, EaseType.linear);
        else
            iTweenExtensions.MoveBy(gameObject, new Vector3(-1, 0, 0), 0.5f, 0f, EaseType.linear);

        // The values 0.7 and 1 match the side-slot alpha from Init and full opacity.
        FadeTo(body, 0.5f, 0.7f, 1f);

        sprite.SortingOrder = -1;
        spriteBlack.SortingOrder = -2;
    }

    public void FadeIn()
    {
        FadeTo(body, 0.5f, 0.3f, 0.7f);
        sprite.SortingOrder = -3;
        spriteBlack.SortingOrder = -4;
    }

    public void MoveToLeft()
    {
        iTweenExtensions.MoveBy(gameObject, new Vector3(-1, 0, 0), 0.5f, 0f, EaseType.linear);
        sprite.SortingOrder = -5;
        spriteBlack.SortingOrder = -6;
    }

    public void MoveToRight()
    {
        iTweenExtensions.MoveBy(gameObject, new Vector3(1, 0, 0), 0.5f, 0f, EaseType.linear);
        sprite.SortingOrder = -5;
        spriteBlack.SortingOrder = -6;
    }
}
