// Plain stand-in for the Unity engine's assets and media (no rendering, no sound): Texture2D, Sprite, Material,
// AudioSource/AudioClip, ParticleSystem, Resources and AssetBundle. Textures keep only their size; playing logs.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D() : this(1, 1) { }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        // Takes the size from a PNG or JPEG header; other data gives Unity's 8x8 "bad image" size and false.
        public bool LoadImage(byte[] data)
        {
            int w = 8, h = 8;
            bool ok = data != null && (Png(data, ref w, ref h) || Jpeg(data, ref w, ref h));
            width = ok ? w : 8; height = ok ? h : 8;
            return ok;
        }
        static int BE(byte[] d, int i, int n) { int v = 0; for (int k = 0; k < n; k++) v = v << 8 | d[i + k]; return v; }
        static bool Png(byte[] d, ref int w, ref int h)
        {
            if (d.Length < 24 || BE(d, 0, 4) != unchecked((int)0x89504E47) || BE(d, 12, 4) != 0x49484452) return false;
            w = BE(d, 16, 4); h = BE(d, 20, 4);
            return true;
        }
        static bool Jpeg(byte[] d, ref int w, ref int h)
        {
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
            for (int i = 2; i + 9 < d.Length;)
            {
                if (d[i] != 0xFF) return false;
                int m = d[i + 1];
                if (m == 0xFF) { i++; continue; }
                if (m == 0x01 || (m >= 0xD0 && m <= 0xD9)) { i += 2; continue; }
                if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                {
                    h = BE(d, i + 5, 2); w = BE(d, i + 7, 2);
                    return true;
                }
                i += 2 + BE(d, i + 2, 2);
            }
            return false;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, name = "" };
        }
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1;
        // No sound: playing writes the clip's name to the log, as a trace of what a player would hear.
        void Log(string what, AudioClip c)
        {
            Debug.Log("AudioSource." + what + ": " + (c == null ? "(no clip)" : c.name) + (mute ? " (muted)" : ""));
        }
        public void Play()
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            Log("Play", clip);
        }
        public void PlayOneShot(AudioClip c) { if (isActiveAndEnabled) Log("PlayOneShot", c); }
        public void Stop() { }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
        public void Stop() { }
    }

    public static class Resources
    {
        // Nothing is packed with the stand-in: every load gives a blank asset named after the path.
        public static T Load<T>(string path) where T : Object { return (T)Blank(typeof(T), path); }
        internal static Object Blank(Type t, string path)
        {
            Object o = t == typeof(Sprite) ? Sprite.Create(new Texture2D(), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f))
                : (Object)Activator.CreateInstance(t, true);
            o.name = path.Substring(path.LastIndexOf('/') + 1);
            return o;
        }
    }

    public class AssetBundleManifest : Object { }
    public class AssetBundleRequest : AsyncOperation { public Object asset { get; internal set; } }
    public class AssetBundle : Object
    {
        // Bundles hold no art in the stand-in: the asset is a blank one of the type asked, ready at the next frame.
        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            var r = new AssetBundleRequest { asset = Resources.Blank(type, name) };
            PlayerLoop.Post(r.Complete);
            return r;
        }
    }
}
