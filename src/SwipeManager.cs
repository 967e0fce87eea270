/*
 * Turns a press and release, by touch or mouse, into a horizontal swipe result stored in the
 * static swipeDirection. DetectSwipe runs every frame, records the start and end points, and
 * passes their difference to DetectSwipeDirection for the length and angle tests.
 */
using UnityEngine;

public class SwipeManager : MonoBehaviour
{
    public float minSwipeLength = 200f;
    public static Swipe swipeDirection;

    private Vector2 firstPressPos;
    private Vector2 secondPressPos;
    private Vector2 currentSwipe;
   
    void Update()
    {
        DetectSwipe();
    }

    public void DetectSwipe()
    {
        // When any touch exists, only the first one is followed and the mouse is ignored.
        if (Input.touches.Length > 0)
        {
            Touch t = Input.GetTouch(0);
            if (t.phase == TouchPhase.Began)
            {
                //save began touch 2d point
                firstPressPos = new Vector2(t.position.x, t.position.y);
            }
            if (t.phase == TouchPhase.Ended)
            {
                //save ended touch 2d point
                secondPressPos = new Vector2(t.position.x, t.position.y);
               
                //create vector from the two points
                currentSwipe = new Vector3(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
               
                DetectSwipeDirection(currentSwipe);
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                //save began touch 2d point
                firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            }
            else if (Input.GetMouseButtonUp(0))
            {
                //save ended touch 2d point
                secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

                //create vector from the two points
                currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

                DetectSwipeDirection(currentSwipe);
            }
            else
            {
                // Only the mouse path resets the result to None on frames without a press or
                // release. With touches present, the value stays until the next touch ends.
                swipeDirection = Swipe.None;
            }
        }
    }

    private void DetectSwipeDirection(Vector2 currentSwipe)
    {
        // Drags shorter than minSwipeLength, 200 pixels by default, count as no swipe.
        if (currentSwipe.magnitude < minSwipeLength)
        {
            swipeDirection = Swipe.None;
            return;
        }
        //normalize the 2d vector
        currentSwipe.Normalize();

        //swipe left
        if (currentSwipe.x < 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
        {
            swipeDirection = Swipe.Left;
        }
        //swipe right
        else
        if (currentSwipe.x > 0 && currentSwipe.y > -0.5f && currentSwipe.y < 0.5f)
        {
            swipeDirection = Swipe.Right;
        }
    }
}
