// Plain stand-in for the Unity engine's Application, Time, Debug, PlayerPrefs, Screen, SleepTimeout, Handheld (no rendering).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly object gate = new object();
        static void Write(string kind, object message)
        {
            lock (gate) { Console.Out.WriteLine(kind + (message == null ? "Null" : message.ToString())); Console.Out.Flush(); }
        }
        public static void Log(object message) { Write("", message); }
        public static void Log(object message, Object context) { Write("", message); }
        public static void LogWarning(object message) { Write("Warning: ", message); }
        public static void LogWarning(object message, Object context) { Write("Warning: ", message); }
        public static void LogError(object message) { Write("Error: ", message); }
        public static void LogError(object message, Object context) { Write("Error: ", message); }
        public static void LogException(Exception e) { Write("Exception: ", e); }
    }
}
