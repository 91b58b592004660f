/*
 * Watches the app's resume and the network for the table: OnApplicationResumed is raised when the
 * app comes back from a pause, OnInternetReconnected when the internet check answers again after
 * failing. A persistent object does the watching; it is made on first use of any member.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class Reconnection : MonoBehaviour
{
    private static Reconnection watcher;
    private static Action resumed, reconnected;
    private static bool available = true;
    private const float POLL_SECONDS = 5f;

    public static event Action OnApplicationResumed
    {
        add { Watch(); resumed += value; }
        remove { resumed -= value; }
    }

    public static event Action OnInternetReconnected
    {
        add { Watch(); reconnected += value; }
        remove { reconnected -= value; }
    }

    public static bool IsInternetAvailable
    {
        get { Watch(); return available; }
    }

    static void Watch()
    {
        if (watcher == null)
        {
            GameObject go = new GameObject("Reconnection");
            DontDestroyOnLoad(go);
            watcher = go.AddComponent<Reconnection>();
            watcher.StartCoroutine(watcher.Poll());
        }
    }

    void OnApplicationPause(bool paused)
    {
        if (!paused && resumed != null)
            resumed();
    }

    IEnumerator Poll()
    {
        while (true)
        {
            UnityWebRequest request = UnityWebRequest.Get("https://www.google.com");
            yield return request.SendWebRequest();
            bool wasAvailable = available;
            available = !request.isNetworkError;
            if (available && !wasAvailable && reconnected != null)
                reconnected();
            yield return new WaitForSeconds(POLL_SECONDS);
        }
    }
}
