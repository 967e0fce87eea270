/*
 * Shows a random addition question and checks an answer typed on two keys, then calls the caller's
 * success or error callback. ProtectFromKids sets a new question and slides the panel in.
 * KeyPressed, fed by key objects, appends digits or cancels on "X". OverlayTap closes the panel
 * without calling either callback.
 */
using UnityEngine;

public class ParentalGate : GameBehaviour
{
    public tk2dTextMesh questionLabel;
    public tk2dTextMesh answerLabel;

    int answer;
    string tempInput;

    void Start()
    {
        if (!PlatformUtils.IsPad())
        {
        }
    }

    System.Action onError;
    System.Action onSuccess;

    public void ProtectFromKids(System.Action onError, System.Action onSuccess)
    {
        Refresh();
        SlideDown();

        this.onError = onError;
        this.onSuccess = onSuccess;
    }

    public void KeyPressed(string name)
    {
        if (name == "X")
        {
            SlideAway();

            if (onError != null)
                onError();
        }
        else
        {
            // Every key name other than "X" must be a digit, because the two-character input goes
            // through int.Parse.
            tempInput += name;

            if (tempInput.Length == 1)
            {
                // The first digit replaces the trailing "?". With answer 23 and first number 5,
                // the label reads "5 + 18 = ?", then "5 + 18 = 2", then "5 + 18 = 23", which
                // matches.
                questionLabel.text = questionLabel.text.Remove(questionLabel.text.Length - 1);
                questionLabel.text += name;
            }
            else
            {
                questionLabel.text += name;

                if (int.Parse(tempInput) == answer)
                {
                    if (onSuccess != null)
                    {
                        Flurry.TrackParental("Success");
                        onSuccess();
                    }
                }
                else if (onError != null)
                {
                    Flurry.TrackParental("Failed");
                    onError();
                }

                SlideAway();
            }
        }
    }

    void SlideDown()
    {
        gameObject.GetComponent<Animator>().SetTrigger("Slide Down");
    }

    public void OverlayTap()
    {
        Flurry.TrackParental("CloseOnOverlay");
        SlideAway();
    }

    public void SlideAway()
    {
        gameObject.GetComponent<Animator>().SetTrigger("Slide Away");
    }

    void Refresh()
    {
        // Range's upper bound is exclusive for ints, so answers run from 10 to 49 and always take
        // exactly two keys.
        answer = UnityEngine.Random.Range(10, 50);
        int firstNumber = UnityEngine.Random.Range(1, 9);

        questionLabel.text = string.Format("{0} + {1} = ?", firstNumber, answer - firstNumber);
        answerLabel.text = string.Empty;

        tempInput = string.Empty;
    }
}
