// Plain stand-in for the Unity engine's Component and Behaviour (no rendering).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        internal bool dying;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject != null ? gameObject.name : base.name; } set { if (gameObject != null) gameObject.name = value; else base.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }

        internal virtual void Fresh() { }  // a new component, or a copy made by Instantiate: nothing has run on it yet
        internal virtual void Sync() { }   // catches up with its object's activity (MonoBehaviour messages)
    }

    public class Behaviour : Component
    {
        bool m_Enabled = true;
        public bool enabled { get { return m_Enabled; } set { if (m_Enabled == value) return; m_Enabled = value; Sync(); } }
        public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
    }
}
