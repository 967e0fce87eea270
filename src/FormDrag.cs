/*
 * Lets the player drag an original form piece and, with a tap inside a drop area, stamp a copy of
 * it there. A copy instead steps through its sprite frames on each touch and then disappears.
 * Dragging through OnMouseDown, OnMouseDrag and OnMouseUp applies only to originals, and a press
 * that ends where it began sets tappable. FormTouch is called from outside: for an original it
 * reads tappable and droppableArea to clone newPrefab and tween the original back to
 * defaultPosition, and for a copy it advances currentSprite. getAdjustedPosition ties z to y for
 * every placement.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class FormDrag : GameBehaviour
{
    public bool isCopy = true;
    public int maxSprite = 4;
    /// <summary>
    /// Copies start on frame 2, which is the frame CreateNewForm gives them.
    /// </summary>
    int currentSprite = 2;
    bool canPlayDragSound = true;

    public Object newPrefab;
    public string spriteName;

    public PolygonCollider2D droppableArea;
    public Vector3 defaultPosition;

    int direction;
    bool tappable;
    Vector3 oldPosition;

    public AudioClip audioCreate;
    public AudioClip audioDestroy;
    public AudioClip audioMove;

    GameObject body;
    tk2dSprite bodySprite;
    BoxCollider2D formCollider;

    Vector3 screenPoint;
    Vector3 offset;

    GameObject newForm;
    FormDrag newFormScript;
    Transform newFormTransform;
    tk2dSprite newFormSprite;

    void Start()
    {
        formCollider = gameObject.GetComponent<BoxCollider2D>();
        body = transform.Find("Body").gameObject;
        bodySprite = body.GetComponent<tk2dSprite>();
    }

    public void FormTouch()
    {
        if (!isCopy)
        {
            // Only a tap that ended inside the drop area counts; a press that moved the form
            // leaves tappable false.
            if (tappable && droppableArea.OverlapPoint(transform.position))
            {
                CreateNewForm(transform.position);

                // The sign points back toward defaultPosition. For example, with collider width 2
                // and the form to the right of home, direction is -1 and the first hop moves by
                // (-1.5, 5, 0).
                direction = transform.position.x > defaultPosition.x ? -1 : 1;
                iTweenExtensions.MoveBy(gameObject, new Vector3(direction * formCollider.size.x / 4 * 3, 5, 0), 0.15f, 0f, EaseType.linear);
                iTweenExtensions.MoveTo(gameObject, defaultPosition, 0.35f, 0.2f, EaseType.linear);

                // Rotation amounts are fractions of a turn: the body tilts 35° over 0.15 s, then
                // tilts 35° back during the 0.35 s return.
                iTweenExtensions.RotateBy(body, new Vector3(0, 0, -35f * direction / 360f), 0.15f, 0f, EaseType.linear);
                iTweenExtensions.RotateBy(body, new Vector3(0, 0, 35f * direction / 360f), 0.35f, 0.2f, EaseType.linear);

                bodySprite.color = new Color(1f, 1f, 1f, 1f);
                AudioSource.PlayClipAtPoint(audioCreate, new Vector3(0, 0, 0));

                // Cancels a drag sound still pending from OnMouseDrag's delayed callback, so only
                // the create sound plays.
                canPlayDragSound = false;
            }
        }
        else if (bodySprite != null)
        {
            // With maxSprite 4, a copy shows frames 3 and 4 on its first two touches and is
            // destroyed on the third.
            if (currentSprite == maxSprite)
                Destroy(gameObject);
            else
            {
                currentSprite++;
                bodySprite.SetSprite(spriteName + "-" + currentSprite);
            }

            AudioSource.PlayClipAtPoint(audioDestroy, new Vector3(0, 0, 0));
        }
    }

    void OnMouseDown()
    {
        if (isCopy)
            return;

        canPlayDragSound = true;
        // Reset on each press so OnMouseDrag schedules at most one drag-sound callback per press.
        playedDragSound = false;

        oldPosition = transform.position;
        // Stores the gap between the form and the pointer so the form keeps its grab point instead
        // of jumping to the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    bool playedDragSound;

    void OnMouseDrag()
    {
        if (isCopy)
            return;

        if (!playedDragSound)
        {
            // The move sound plays 0.2 s into a drag, and only if FormTouch has not cleared
            // canPlayDragSound in the meantime.
            StartCoroutine(WaitThenCallback(0.2f, () =>
            {
                if (canPlayDragSound)
                    AudioSource.PlayClipAtPoint(audioMove, new Vector3(0, 0, 0));

                canPlayDragSound = false;
            }));
        }

        playedDragSound = true;

        var curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        var curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        transform.position = getAdjustedPosition(curPosition);

        // Half alpha marks a drag position outside the drop area.
        if (droppableArea.OverlapPoint(curPosition))
            bodySprite.color = new Color(1f, 1f, 1f, 1f);
        else
            bodySprite.color = new Color(1f, 1f, 1f, 0.5f);
    }

    void OnMouseUp()
    {
        bodySprite.color = new Color(1f, 1f, 1f, 1f);

        // Uses exact vector equality, so any movement during the press turns the release into a
        // drag rather than a tap.
        if (oldPosition.Equals(transform.position))
            tappable = true;
        else
            tappable = false;
    }

    void CreateNewForm(Vector3 position)
    {
        newForm = (GameObject) Instantiate(newPrefab, getAdjustedPosition(position, true), transform.localRotation);
        newFormScript = newForm.GetComponent<FormDrag>();
        // Set right after Instantiate, before the clone gets any input, so it never behaves as a
        // draggable original.
        newFormScript.isCopy = true;
        newFormTransform = newForm.transform;
        // The clone's own Start has not run yet, so its sprite is looked up here directly.
        newFormSprite = newFormTransform.Find("Body").gameObject.GetComponent<tk2dSprite>();
        newFormSprite.SetSprite(spriteName + "-2");
        newFormSprite.color = new Color(1f, 1f, 1f, 1f);
    }

    Vector3 getAdjustedPosition(Vector3 position, bool isCreating = false)
    {
        // The 0.01 nudge in y gives a new copy a different z from the original at the same spot: y
        // 3 becomes 3.01 and z becomes 0.0301 instead of 0.03.
        position.y += isCreating ? 0.01f : 0;
        return new Vector3(position.x, position.y, position.y / 100);
    }
}
