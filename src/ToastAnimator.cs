/*
 * Animates a toast in the same way as the popup. Initialize runs on enable, shrinks the toast and
 * sets default durations. ShowToastAnimation grows it along Curve and schedules HideToastAnimation
 * two seconds after the growth ends. HideToast shrinks it to zero and then deactivates it. The
 * coroutines and the Invoke are referenced by name so that a new show can stop or cancel them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ToastAnimator : MonoBehaviour
{

    public GameObject Toast;
    public AnimationCurve Curve;
    public float duration;
    public float HideDuration;
    void OnEnable()
    {
        Initialize();
    }
    public void ShowToastAnimation()
    {
        try
        {
            Toast.SetActive(true);
            // Stopping the running show and cancelling the pending hide makes a repeated call
            // restart both the animation and the two-second countdown, instead of stacking them.
            StopCoroutine("ShowToast");
            CancelInvoke("HideToastAnimation");
            StartCoroutine("ShowToast");
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.Message);
        }

    }

    IEnumerator ShowToast()
    {
        StopCoroutine("HideToast");
        float Timer = 0;
        while (Timer < duration)
        {
            Timer += Time.deltaTime;
            Toast.transform.localScale = Vector3.Lerp(Toast.transform.localScale, new Vector3(1 * Curve.Evaluate(Timer / duration), 1 * Curve.Evaluate(Timer / duration), 1), Timer / duration);
            yield return new WaitForEndOfFrame();
        }
        yield return null;
        // The hide is scheduled here rather than in ShowToastAnimation, so the two seconds count
        // from the end of the grow animation.
        Invoke("HideToastAnimation", 2);
    }

    public void HideToastAnimation()
    {
        try
        {
            StartCoroutine("HideToast");
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.Message);
        }
    }

    IEnumerator HideToast()
    {
        float Timer = 0;
        while (Timer < HideDuration)
        {
            Timer += Time.deltaTime;
            Toast.transform.localScale = Vector3.Lerp(Toast.transform.localScale, Vector3.zero, Timer / HideDuration);
            yield return new WaitForEndOfFrame();
        }
        Toast.SetActive(false);
        yield return null;
    }

    private void Initialize()
    {
        try
        {
            if (Toast == null)
            {
                Toast = this.gameObject;
            }

            Toast.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);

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
