/*
 * A MonoBehaviour that outlives scene loads, for code that is not a MonoBehaviour itself (RestAPI,
 * DownloadImage, Delayed, the Interpolate tweens) to start its coroutines on. Made on first use.
 */
using UnityEngine;

public class CommonMono : MonoBehaviour
{
    private static CommonMono _instance;

    public static CommonMono instance
    {
        get
        {
            // A destroyed instance also counts as null, so a new one is made then.
            if (_instance == null)
            {
                GameObject go = new GameObject("CommonMono");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<CommonMono>();
            }
            return _instance;
        }
    }
}
