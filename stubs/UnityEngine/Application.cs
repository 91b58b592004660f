// Plain stand-in for the Unity engine's Application, Time, Debug, PlayerPrefs, Screen, SleepTimeout and Handheld
// (no rendering, no device).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Stands in for Unity's application-level services with no device: player preferences kept in
    /// a file, a frame clock fed by Tick, and console log lines under one lock in place of
    /// quitting, vibrating or opening links.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// Both values are fixed here, while Unity reads them from the player settings of the
        /// build.
        /// </summary>
        public static string version { get { return "1.0"; } }
        public static string identifier { get { return "com.example.teenpatti"; } }
        // Set by Quit(); the host ends its loop after one more frame (which sends OnApplicationQuit).
        public static bool quitRequested { get; private set; }

        // <STANDIN_DATA or ./standin-data>/Android/data/<identifier>/files, as on an Android phone.
        public static string persistentDataPath
        {
            get
            {
                string root = Environment.GetEnvironmentVariable("STANDIN_DATA");
                string path = Path.GetFullPath(Path.Combine(string.IsNullOrEmpty(root) ? "standin-data" : root, "Android", "data", identifier, "files"));
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Only logs the address, where Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
        public static void Quit() { Debug.Log("Application.Quit"); quitRequested = true; }

        // Stand-in only: the app goes to the background (true) or comes back (false): OnApplicationPause(paused).
        public static void RaisePause(bool paused)
        {
            foreach (var m in MonoBehaviour.live.ToArray())
                if (m.awoken && !m.destroyed && m.gameObject.activeInHierarchy) m.Send("OnApplicationPause", paused);
        }
    }

    public static class Time
    {
        static Stopwatch clock;
        static double last;
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }

        // Each frame: the real time since the last one (0 for the first), at most a third of a second as with Unity's
        // Time.maximumDeltaTime, so the game time does not jump over a pause.
        internal static void Tick()
        {
            if (clock == null) clock = Stopwatch.StartNew();
            double now = clock.Elapsed.TotalSeconds;
            deltaTime = (float)Math.Min(now - last, 1.0 / 3);
            last = now;
            time += deltaTime;
        }
    }

    public static class Debug
    {
        static readonly object gate = new object();
        static void Write(string text)
        {
            lock (gate) { Console.Out.WriteLine(text); Console.Out.Flush(); }
        }
        public static void Log(object message) { Write(message == null ? "Null" : message.ToString()); }
        /// <summary>
        /// The context object is ignored; Unity uses it to point at that object in the editor.
        /// </summary>
        public static void Log(object message, Object context) { Log(message); }
        public static void LogWarning(object message) { Write("Warning: " + message); }
        public static void LogError(object message) { Write("Error: " + message); }
        public static void LogException(Exception exception) { Write("Exception: " + exception); }
    }

    // Kept in a file in persistentDataPath, read on first use and written on every change: one "type<TAB>key<TAB>value"
    // line a key, with backslash, tab and line breaks escaped.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        static string File { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }
        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs != null) return prefs;
                prefs = new Dictionary<string, object>();
                if (System.IO.File.Exists(File))
                    foreach (string line in System.IO.File.ReadAllLines(File))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length != 3) continue;
                        string k = Unescape(p[1]), v = Unescape(p[2]);
                        prefs[k] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture)
                            : p[0] == "f" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
                    }
                return prefs;
            }
        }

        static void Set(string key, object value)
        {
            Prefs[key] = value;
            var sb = new StringBuilder();
            foreach (var kv in prefs)
                sb.Append(kv.Value is int ? "i" : kv.Value is float ? "f" : "s").Append('\t').Append(Escape(kv.Key)).Append('\t')
                  .Append(Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))).Append('\n');
            System.IO.File.WriteAllText(File, sb.ToString());
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (c == '\\' && i + 1 < s.Length) { c = s[++i]; c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c; }
                sb.Append(c);
            }
            return sb.ToString();
        }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { object v; return Prefs.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static void SetFloat(string key, float value) { Set(key, value); }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
    }

    public static class Screen
    {
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1, SystemSetting = -2;
    }

    public static class Handheld
    {
        /// <summary>
        /// Only logs, where Unity makes the phone vibrate.
        /// </summary>
        public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
    }
}
