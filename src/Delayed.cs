/*
 * Calls a method after a delay in seconds, on the main thread, from CommonMono, so the call still
 * happens after a scene load.
 */
using System;
using System.Collections;
using UnityEngine;

public static class Delayed
{
    public static void Function(Action function, float seconds)
    {
        CommonMono.instance.StartCoroutine(Call(function, seconds));
    }

    public static void Function<T>(Action<T> function, T arg, float seconds)
    {
        CommonMono.instance.StartCoroutine(Call(() => function(arg), seconds));
    }

    static IEnumerator Call(Action function, float seconds)
    {
        yield return new WaitForSeconds(seconds);
        function();
    }
}
