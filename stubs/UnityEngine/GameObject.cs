// Plain stand-in for the Unity engine's GameObject (no rendering): components, activity, the hierarchy walk.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>(); // every object not destroyed, in making order
        internal List<Component> components = new List<Component>();
        internal bool activeSelfValue = true, keep;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            components.Add(new RectTransform { gameObject = this });
            live.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy
        {
            get { var p = transform.parentT; return activeSelfValue && (p == null || p.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfValue == value) return;
            activeSelfValue = value;
            Refresh();
        }

        // Brings every component under this object up to date with its activity (Awake/OnEnable/OnDisable).
        internal void Refresh()
        {
            foreach (var g in Tree()) foreach (var c in g.components.ToArray()) c.Sync();
        }

        // This object and everything under it, depth first.
        internal List<GameObject> Tree()
        {
            var list = new List<GameObject>();
            Walk(list);
            return list;
        }
        void Walk(List<GameObject> list)
        {
            list.Add(this);
            foreach (var t in transform.children) t.gameObject.Walk(list);
        }

        public T GetComponent<T>()
        {
            foreach (var c in components) if (c is T t) return t;
            return default(T);
        }
        // Depth first from this object, on objects active in the hierarchy only.
        public T GetComponentInChildren<T>()
        {
            foreach (var g in Tree())
                if (g.activeInHierarchy) foreach (var c in g.components) if (c is T t) return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        // Adds the components it requires first; Awake/OnEnable run now when the object is active.
        public Component AddComponent(Type componentType)
        {
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (t != null && GetComponentOfType(t) == null) AddComponent(t);
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            c.Fresh();
            c.Sync();
            return c;
        }
        internal Component GetComponentOfType(Type t)
        {
            foreach (var c in components) if (t.IsInstanceOfType(c)) return c;
            return null;
        }

        // Destroys this object with everything under it: OnDisable, then OnDestroy, then the objects count as null.
        internal void Kill()
        {
            if (destroyed) return;
            var tree = Tree();
            var comps = new List<Component>();
            foreach (var g in tree) comps.AddRange(g.components);
            KillComponents(comps);
            foreach (var g in tree) g.destroyed = true;
            live.RemoveAll(g => g.destroyed);
            if (transform.parentT != null) RemoveRef(transform.parentT.children, transform);
        }

        internal void KillComponents(List<Component> comps)
        {
            foreach (var c in comps) c.dying = true;
            foreach (var c in comps) c.Sync();
            foreach (var c in comps) if (c is MonoBehaviour mb && mb.awoken) mb.Send("OnDestroy");
            foreach (var c in comps) c.destroyed = true;
            MonoBehaviour.live.RemoveAll(m => m.destroyed);
        }

        internal static void RemoveRef<T>(List<T> list, T item) where T : class
        {
            int i = list.FindIndex(x => ReferenceEquals(x, item));
            if (i >= 0) list.RemoveAt(i);
        }
    }
}
