// Plain stand-in for the Unity engine's events (UnityEngine.Events): UnityAction and UnityEvent with runtime listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase<D> where D : Delegate
    {
        // Runtime listeners only: not serialized, so a copy made by Instantiate starts without them.
        [NonSerialized] List<D> calls;
        List<D> Listeners { get { return calls ?? (calls = new List<D>()); } }
        public void AddListener(D call) { if (call != null) Listeners.Add(call); }
        public void RemoveListener(D call) { Listeners.Remove(call); }
        public void RemoveAllListeners() { Listeners.Clear(); }
        // Listeners are called in the order added; changes made while calling take effect next time.
        protected D[] Calls() { return Listeners.ToArray(); }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase<UnityAction>
    {
        public void Invoke() { foreach (var c in Calls()) c(); }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase<UnityAction<T0>>
    {
        public void Invoke(T0 arg0) { foreach (var c in Calls()) c(arg0); }
    }
}
