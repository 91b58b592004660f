// Plain stand-in for the Unity engine's player loop (no rendering): the host runs frames through it.
using System;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public static void Frame() { }
        public static void Post(Action a) { }
    }
}
