// Plain stand-in for the Unity engine's scene management (UnityEngine.SceneManagement), no rendering: a scene is
// made by the builder the host registers, then the null serialized fields get what a saved scene would give them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene { public string name { get; internal set; } }

    public static class SceneManager
    {
        // Stand-in only: the host's builder, called with the scene's name to make its objects.
        public static Action<string> SceneBuilder;
        internal static bool building;
        static string active = "", pending;
        static readonly List<AsyncOperation> loading = new List<AsyncOperation>();

        public static Scene GetActiveScene() { return new Scene { name = active }; }
        public static void LoadScene(string sceneName) { pending = sceneName; }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { LoadScene(sceneName); }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation();
            loading.Add(op);
            LoadScene(sceneName);
            return op;
        }

        // The switch: the old scene's objects go (not those kept by DontDestroyOnLoad), the builder makes the new
        // one, the fill-in pass runs, then Awake/OnEnable of its active objects.
        internal static void SwitchIfPending()
        {
            if (pending == null || building) return;
            string name = pending;
            pending = null;
            foreach (var g in GameObject.live.ToArray()) if (g.transform.parentT == null && !g.keep) g.Kill();
            active = name;
            building = true;
            try
            {
                if (SceneBuilder != null) SceneBuilder(name);
                FillIn();
            }
            catch (Exception e) { Debug.LogException(e); }
            finally { building = false; }
            foreach (var g in GameObject.live.ToArray()) if (g.transform.parentT == null && !g.destroyed) g.Refresh();
            foreach (var op in loading) op.Complete();
            loading.Clear();
        }

        static bool InScene(GameObject g)
        {
            while (g.transform.parentT != null) g = g.transform.parentT.gameObject;
            return !g.keep;
        }

        // Every component of the scene, and every placeholder component the pass itself makes, gets its null
        // serialized fields filled.
        static void FillIn()
        {
            var queue = new List<Component>();
            foreach (var g in GameObject.live) if (InScene(g)) queue.AddRange(g.components);
            for (int i = 0; i < queue.Count; i++) Fill(queue[i], queue, 0);
        }

        // Serialized: public or [SerializeField], not static, readonly or [NonSerialized]. Unity's own components
        // keep their links to other objects null (as "None" in a scene); a project's component gets placeholders.
        static void Fill(object target, List<Component> queue, int depth)
        {
            bool engine = target.GetType().Assembly == typeof(Object).Assembly;
            foreach (FieldInfo f in Object.Fields(target.GetType()))
            {
                if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || !f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                object v = f.GetValue(target);
                if (v == null && (v = Make(f.FieldType, f.Name, queue, engine, depth)) != null) f.SetValue(target, v);
                else if (v is IList list && !(v is Array && v.GetType().GetElementType().IsValueType))
                {
                    foreach (object x in list) if (Nested(x) && depth < 7) Fill(x, queue, depth + 1);
                }
                else if (Nested(v) && depth < 7) Fill(v, queue, depth + 1);
            }
        }

        static bool Nested(object v)
        {
            return v != null && !(v is Object) && Plain(v.GetType());
        }

        // A [Serializable] class of the project or the engine (not a system type, not a delegate).
        static bool Plain(Type t)
        {
            return t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0 && !typeof(Delegate).IsAssignableFrom(t)
                && !t.FullName.StartsWith("System.");
        }

        static object Make(Type t, string name, List<Component> queue, bool engine, int depth)
        {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            if (typeof(Component).IsAssignableFrom(t) || t == typeof(GameObject))
            {
                if (engine) return null;
                bool own = t.Assembly != typeof(Object).Assembly;
                if (own)
                    foreach (var g in GameObject.live)
                        if (InScene(g)) { var c = g.GetComponentOfType(t); if (c != null) return c; }
                if (t.IsAbstract) return null;
                var go = new GameObject(name);
                if (own) go.SetActive(false);
                if (t == typeof(GameObject)) { queue.AddRange(go.components); return go; }
                Component made = typeof(Transform).IsAssignableFrom(t) ? go.transform : go.AddComponent(t);
                queue.AddRange(go.components);
                return made;
            }
            if (typeof(Object).IsAssignableFrom(t))
            {
                if (t.IsAbstract) return null;
                var o = (Object)Activator.CreateInstance(t, true);
                o.name = name;
                return o;
            }
            if (!Plain(t) || depth >= 7 || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            object n = Activator.CreateInstance(t, true);
            Fill(n, queue, depth + 1);
            return n;
        }
    }
}
