// Plain stand-in for the Unity engine's MonoBehaviour (no rendering): its messages are found by name at any access
// level and called as Unity calls them; coroutines and Invoke timers run from PlayerLoop.Frame().
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>(); // in making order
        internal bool awoken, onEnabled, started;

        internal override void Fresh() { awoken = onEnabled = started = false; live.Add(this); }

        // Awake once its object is active; OnEnable/OnDisable as it becomes active-and-enabled or stops being so;
        // its coroutines stop when its object goes inactive. Nothing runs while a scene is being built.
        internal override void Sync()
        {
            if (destroyed || SceneManager.building) return;
            bool active = !dying && gameObject.activeInHierarchy;
            if (active && !awoken)
            {
                awoken = true;
                Send("Awake");
                active = !dying && !destroyed && gameObject.activeInHierarchy;
            }
            bool on = active && enabled;
            if (on && !onEnabled) { onEnabled = true; Send("OnEnable"); }
            else if (!on && onEnabled) { onEnabled = false; Send("OnDisable"); }
            if (!active && Coroutine.running.Count > 0) StopAllCoroutines();
        }

        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static MethodInfo Method(Type type, string name, int argCount)
        {
            string key = type.FullName + "." + name + "/" + argCount;
            MethodInfo m;
            if (methods.TryGetValue(key, out m)) return m;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var x in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (x.Name == name && x.GetParameters().Length == argCount) { m = x; break; }
            return methods[key] = m;
        }

        // Calls a message if this script has it; an exception is logged, as Unity does. A message that is a
        // coroutine (IEnumerator Start) is started.
        internal void Send(string message, params object[] args)
        {
            MethodInfo m = Method(GetType(), message, args.Length);
            if (m == null) return;
            object r = Call(m, args);
            if (r is IEnumerator e) StartCoroutine(e);
        }

        internal object Call(MethodInfo m, object[] args)
        {
            try { return m.Invoke(this, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); return null; }
        }

        public Coroutine StartCoroutine(IEnumerator routine) { return Begin(routine, null); }
        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = Method(GetType(), methodName, value == null ? 0 : 1);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            if (!gameObject.activeInHierarchy) return Begin(null, methodName);
            return Begin((IEnumerator)Call(m, value == null ? null : new[] { value }), methodName);
        }

        Coroutine Begin(IEnumerator routine, string methodName)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            if (routine == null) return null;
            var c = new Coroutine(this, routine, methodName);
            Coroutine.running.Add(c);
            c.Step();
            return c;
        }

        public void StopCoroutine(IEnumerator routine) { Stop(c => c.root == routine); }
        public void StopCoroutine(Coroutine routine) { Stop(c => c == routine); }
        public void StopCoroutine(string methodName) { Stop(c => c.method == methodName); }
        public void StopAllCoroutines() { Stop(c => true); }
        void Stop(Predicate<Coroutine> which)
        {
            foreach (var c in Coroutine.running.ToArray()) if (ReferenceEquals(c.owner, this) && which(c)) c.Finish();
        }

        sealed class Timer { public MonoBehaviour owner; public MethodInfo method; public float at; }
        static readonly List<Timer> timers = new List<Timer>();

        // A method with parameters cannot be invoked: Unity logs an error and calls nothing.
        public void Invoke(string methodName, float time)
        {
            MethodInfo m = Method(GetType(), methodName, 0);
            if (m == null) { Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called."); return; }
            timers.Add(new Timer { owner = this, method = m, at = Time.time + time });
        }
        public void CancelInvoke(string methodName) { timers.RemoveAll(t => ReferenceEquals(t.owner, this) && t.method.Name == methodName); }

        // Due Invoke calls, also on disabled scripts and inactive objects, as in Unity; a destroyed script's go.
        internal static void RunInvokes()
        {
            foreach (var t in timers.ToArray())
            {
                if (!timers.Contains(t)) continue;
                if (t.owner.destroyed) timers.Remove(t);
                else if (t.at <= Time.time) { timers.Remove(t); t.owner.Call(t.method, null); }
            }
        }

        public static void print(object message) { Debug.Log(message); }
    }
}
