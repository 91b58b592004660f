/*
 * Scales this object from zero to one over one second whenever it is enabled, and keeps doing so
 * in a loop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerTurnAnimation : MonoBehaviour
{
    Interpolate.Scale scaleAnim;

    public AnimationCurve animCurve;

    private void OnEnable()
    {
        StartCoroutine(GlowEffect());
    }

    void Start()
    {
    }

    void Update()
    {

    }

    IEnumerator GlowEffect()
    {
        scaleAnim = new Interpolate.Scale(gameObject.transform, Vector3.zero, Vector3.one, 1);
        scaleAnim.curve = animCurve;
        yield return new WaitForSeconds(1);
        // Starts a new cycle after each second, so the scale-in repeats until the object is
        // disabled.
        StartCoroutine(GlowEffect());
    }
}
