/*
 * Calls a method after a delay in seconds, on the main thread, from CommonMono, so the call still
 * happens after a scene load. As with Unity's Invoke, a call whose target object has been destroyed
 * by then does not run.
 */
using System;
using System.Collections;
using UnityEngine;

public static class Delayed
{
    public static void Function(Action function, float seconds)
    {
        CommonMono.instance.StartCoroutine(Call(function, function.Target, seconds));
    }

    public static void Function<T>(Action<T> function, T arg, float seconds)
    {
        CommonMono.instance.StartCoroutine(Call(() => function(arg), function.Target, seconds));
    }

    static IEnumerator Call(Action function, object target, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        if (!(target is UnityEngine.Object unityObject) || unityObject != null)
            function();
    }
}
