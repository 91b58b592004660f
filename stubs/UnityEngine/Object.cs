// Plain stand-in for the Unity engine's Object (no rendering): names, Instantiate (a deep copy), Destroy at the end
// of the frame, DontDestroyOnLoad, Find; a destroyed object compares equal to null while its C# fields stay readable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string m_Name = "";
        internal bool destroyed;
        static readonly List<Object> doomed = new List<Object>();

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object x ? this == x : o == null && destroyed; }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { if (obj != null) doomed.Add(obj); }

        // End of frame: what Destroy named goes now.
        internal static void RunDestroys()
        {
            var now = doomed.ToArray();
            doomed.Clear();
            foreach (var o in now) Kill(o);
        }

        internal static void Kill(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject g) g.Kill();
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (obj is Component c) { c.gameObject.KillComponents(new List<Component> { c }); GameObject.RemoveRef(c.gameObject.components, c); }
            else obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Transform t = (target as GameObject ?? (target as Component)?.gameObject)?.transform;
            if (t == null) return;
            while (t.parentT != null) t = t.parentT;
            t.gameObject.keep = true;
        }

        public static T[] FindObjectsOfType<T>() where T : Object { return FindObjectsOfType(typeof(T)).Cast<T>().ToArray(); }
        // Components (or GameObjects) of active objects, in the order they were made; never inactive ones, as in Unity.
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var g in GameObject.live)
                if (g.activeInHierarchy)
                {
                    if (type.IsInstanceOfType(g)) found.Add(g);
                    foreach (var c in g.components) if (type.IsInstanceOfType(c)) found.Add(c);
                }
            return found.ToArray();
        }

        // The copy: every GameObject under the original and its components are cloned field by field; references
        // inside the copy to objects of the copy are re-pointed, arrays, lists and [Serializable] class values are
        // copied, [NonSerialized] fields start empty. The copy is a root at the original's place and runs
        // Awake/OnEnable now (when active).
        public static T Instantiate<T>(T original) where T : Object
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            // An Object that is neither a GameObject nor a Component gets only a shallow
            // MemberwiseClone here, so reference fields such as arrays and lists stay shared with
            // the original, unlike Unity, whose copy gets its own copy of the serialized data.
            if (src == null) { var o = (T)clone(original); o.name = original.name + "(Clone)"; return o; }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var tree = src.Tree();
            foreach (var g in tree) { map[g] = clone(g); foreach (var c in g.components) map[c] = clone(c); }
            foreach (var o in map.Values.ToArray()) Remap(o, map);
            var root = (GameObject)map[src];
            foreach (var g in tree)
            {
                var ng = (GameObject)map[g];
                ng.keep = false;
                GameObject.live.Add(ng);
                foreach (var c in ng.components) c.Fresh();
            }
            root.name = src.name + "(Clone)";
            Transform rt = root.transform, st = src.transform;
            rt.parentT = null;
            rt.localPosition = st.position;
            rt.localRotation = st.rotation;
            root.Refresh();
            return (T)map[original];
        }

        static readonly Func<object, object> clone = (Func<object, object>)Delegate.CreateDelegate(typeof(Func<object, object>),
            typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic));
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();

        internal static FieldInfo[] Fields(Type type)
        {
            FieldInfo[] fs;
            if (fieldCache.TryGetValue(type, out fs)) return fs;
            var list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                list.AddRange(t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            return fieldCache[type] = list.ToArray();
        }

        static void Remap(object copy, Dictionary<object, object> map)
        {
            foreach (var f in Fields(copy.GetType()))
            {
                // A [NonSerialized] field of the copy gets null or its type's default here, not
                // the value its field initializer gives it, unlike Unity, where the copy is
                // constructed normally and keeps that initializer value.
                if ((f.Attributes & FieldAttributes.NotSerialized) != 0) { f.SetValue(copy, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null); continue; }
                if (f.FieldType.IsValueType) continue;
                object v = f.GetValue(copy), n = Map(v, map);
                if (!ReferenceEquals(v, n)) f.SetValue(copy, n);
            }
        }

        static object Map(object v, Dictionary<object, object> map)
        {
            object m;
            if (v == null || v is string || v is Type || v is Delegate || v is Object && !map.ContainsKey(v)) return v;
            if (map.TryGetValue(v, out m)) return m;
            if (v is Array a)
            {
                var c = (Array)a.Clone();
                map[v] = c;
                if (!a.GetType().GetElementType().IsValueType)
                    for (int i = 0; i < c.Length; i++) c.SetValue(Map(a.GetValue(i), map), i);
                return c;
            }
            if (v.GetType().IsValueType || (v.GetType().Attributes & TypeAttributes.Serializable) == 0) return v;
            map[v] = m = clone(v);
            Remap(m, map);
            return m;
        }
    }
}
