/*
 * Sound effects: PlaySFX plays the clip of that name (from Resources) on an AudioSource of a
 * persistent object made on first use, now or after a delay; SetFx turns the effects on and off.
 */
using UnityEngine;

public class AudioPlayer : MonoBehaviour
{
    private static AudioPlayer instance;
    private static bool fxOn = true;
    private AudioSource source;

    public static void SetFx(bool on)
    {
        fxOn = on;
    }

    public static void PlaySFX(string clip, float delay = 0f)
    {
        if (!fxOn)
            return;
        if (delay > 0f)
        {
            Delayed.Function(Play, clip, delay);
            return;
        }
        Play(clip);
    }

    static void Play(string clipName)
    {
        if (!fxOn)
            return;
        AudioClip clip = Resources.Load<AudioClip>(clipName);
        if (clip == null)
        {
            Debug.Log("AudioPlayer: no clip " + clipName);
            return;
        }
        if (instance == null)
        {
            GameObject go = new GameObject("AudioPlayer");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<AudioPlayer>();
            instance.source = go.AddComponent<AudioSource>();
        }
        instance.source.PlayOneShot(clip);
    }
}
