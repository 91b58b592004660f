// Plain stand-in for the Unity engine's player loop (no rendering): the host calls Frame() in real time.
using System;
using System.Collections.Concurrent;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
        internal static int frame;
        internal static bool endOfFrame;
        static bool quitDone;

        // From any thread: a runs on the main thread at the start of the next Frame().
        public static void Post(Action a) { posted.Enqueue(a); }

        // One frame: posted actions, a pending scene switch, Start, Update, coroutines and Invoke timers,
        // end-of-frame coroutines, Destroy, a scene switch asked for this frame; after Application.Quit,
        // OnApplicationQuit and the destruction of every object.
        public static void Frame()
        {
            frame++;
            Time.Tick();
            Action a;
            while (posted.TryDequeue(out a))
            {
                try { a(); } catch (Exception e) { Debug.LogException(e); }
            }
            SceneManager.SwitchIfPending();
            var mbs = MonoBehaviour.live.ToArray();
            foreach (var m in mbs)
                if (m.onEnabled && !m.started && !m.destroyed) { m.started = true; m.Send("Start"); }
            foreach (var m in mbs) if (m.onEnabled && m.started && !m.destroyed) m.Send("Update");
            Coroutine.Run(false);
            MonoBehaviour.RunInvokes();
            endOfFrame = true;
            Coroutine.Run(true);
            endOfFrame = false;
            Object.RunDestroys();
            SceneManager.SwitchIfPending();
            if (Application.quitRequested && !quitDone)
            {
                quitDone = true;
                foreach (var m in MonoBehaviour.live.ToArray())
                    if (m.awoken && !m.destroyed && m.gameObject.activeInHierarchy) m.Send("OnApplicationQuit");
                foreach (var g in GameObject.live.ToArray()) if (g.transform.parentT == null) g.Kill();
            }
        }
    }
}
