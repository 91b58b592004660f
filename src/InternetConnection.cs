/*
 * Asks the internet check URL (the one SplashScreen and LoadScenes use) and calls `available` or
 * `notAvailable` with the answer.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class InternetConnection
{
    public static InternetConnection mInternetAvailability = new InternetConnection();

    public void CheckConnection(Action available, Action notAvailable)
    {
        CommonMono.instance.StartCoroutine(Check(available, notAvailable));
    }

    IEnumerator Check(Action available, Action notAvailable)
    {
        UnityWebRequest request = UnityWebRequest.Get("https://www.google.com");
        yield return request.SendWebRequest();
        Action answer = request.isNetworkError ? notAvailable : available;
        if (answer != null)
            answer();
    }
}
