// Plain stand-in for the Unity engine's coroutines and yield instructions (no rendering).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Runs coroutines by hand: each Coroutine keeps a stack of enumerators and what it last
    /// yielded, and Run steps every ready one up to its next yield, with end set for the
    /// end-of-frame pass.
    /// </summary>
    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; private set; }
        /// <summary>
        /// Only 0 or 1 here, unlike Unity, which reports progress in between.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        internal void Complete() { isDone = true; }
    }

    // A running coroutine: a stack of enumerators (a yielded IEnumerator runs nested, in the same coroutine).
    public sealed class Coroutine : YieldInstruction
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal readonly string method;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        object wait;
        int frame;
        float until;

        internal Coroutine(MonoBehaviour owner, IEnumerator root, string method)
        {
            this.owner = owner; this.root = root; this.method = method;
            stack.Push(root);
        }

        // May it go on now? end: the end-of-frame pass, where only WaitForEndOfFrame goes on.
        bool Ready(bool end)
        {
            if (PlayerLoop.frame < frame) return false;
            if (wait is WaitForEndOfFrame) return end;
            if (end) return false;
            if (wait is WaitForSeconds) return Time.time >= until;
            if (wait is Coroutine c) return c.done;
            if (wait is CustomYieldInstruction y) return !y.keepWaiting;
            if (wait is AsyncOperation a) return a.isDone;
            return true;
        }

        internal static void Run(bool end)
        {
            foreach (var c in running.ToArray()) if (!c.done && c.Ready(end)) c.Step();
        }

        // Runs up to its next yield; an exception is logged and ends it.
        internal void Step()
        {
            while (!done && stack.Count > 0)
            {
                IEnumerator e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception x) { Debug.LogException(x); break; }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                object y = e.Current;
                if (y is IEnumerator n && !(y is CustomYieldInstruction)) { stack.Push(n); continue; }
                wait = y;
                frame = y is WaitForEndOfFrame && !PlayerLoop.endOfFrame ? PlayerLoop.frame : PlayerLoop.frame + 1;
                if (y is WaitForSeconds w) until = Time.time + w.seconds;
                return;
            }
            Finish();
        }

        internal void Finish() { done = true; running.Remove(this); }
    }
}
