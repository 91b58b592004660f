/*
 * Scales a popup in and out with coroutines. OnEnable runs Initialize, which shrinks the target to
 * 0.01 and fills zero durations with defaults. ShowPopUpAnimation activates the target, enables
 * this object's Image and grows it along Curve. HidePopUpAnimation shrinks it to zero and then
 * deactivates it. Both coroutines are started by name, so each can stop the other partway through.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopupAnimator : MonoBehaviour
{

    public GameObject PopUp;
    public AnimationCurve Curve;
    public float duration;
    public float HideDuration;
    void OnEnable()
    {
        Initialize();
    }
    public void ShowPopUpAnimation()
    {
        try
        {
            PopUp.SetActive(true);
            GetComponent<UnityEngine.UI.Image>().enabled = true;
            StartCoroutine("ShowPopUp");
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.Message);
        }

    }

    IEnumerator ShowPopUp()
    {
        StopCoroutine("HidePopUp");
        float Timer = 0;
        while (Timer < duration)
        {
            Timer += Time.deltaTime;
            // Lerp moves from the current scale toward the curve's value, with t = Timer/duration
            // clamped to 1. For example, with a duration of 0.6 at Timer 0.3, t is 0.5 and the
            // target is Curve(0.5) on x and y, with z held at 1.
            PopUp.transform.localScale = Vector3.Lerp(PopUp.transform.localScale, new Vector3(1 * Curve.Evaluate(Timer / duration), 1 * Curve.Evaluate(Timer / duration), 1), Timer / duration);
            yield return new WaitForEndOfFrame();
        }

        yield return null;
    }

    public void HidePopUpAnimation()
    {
        try
        {
            StartCoroutine("HidePopUp");
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    IEnumerator HidePopUp()
    {
        StopCoroutine("ShowPopUp");
        float Timer = 0;
        while (Timer < HideDuration)
        {
            Timer += Time.deltaTime;
            PopUp.transform.localScale = Vector3.Lerp(PopUp.transform.localScale, Vector3.zero, Timer / HideDuration);
            yield return new WaitForEndOfFrame();
        }
        // Deactivation waits until the loop ends, so the popup stays visible while it shrinks.
        PopUp.SetActive(false);
        GetComponent<UnityEngine.UI.Image>().enabled = false;
        yield return null;
    }

    private void Initialize()
    {
        try
        {
            if (PopUp == null)
            {
                // With no PopUp assigned, this object itself is animated, so hiding also
                // deactivates the object this component sits on.
                PopUp = this.gameObject;
            }

            PopUp.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);

            if (duration == 0)
            {
                duration = 0.6f;
            }

            if (HideDuration == 0)
            {
                HideDuration = 0.2f;
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.Message);
        }
    }
}
