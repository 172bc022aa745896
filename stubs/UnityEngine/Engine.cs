// Stand-in for the Unity engine: the frame loop, scenes, messages, timers and copies.
// The members marked public here are stand-in-only: the start program and tests do the engine's part with them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static bool building;
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        static readonly List<(float due, Object owner, Action act)> timers = new List<(float, Object, Action)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int pendingScene = -1;
        static AsyncOperation loading;
        static int loadingScene;

        /// <summary>Keys held during the next frame; cleared after it.</summary>
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> keysBefore = new HashSet<KeyCode>();
        /// <summary>The finger is down; mouseUp is true for the one frame it lifts.</summary>
        public static bool mouseHeld, mouseUp;
        /// <summary>Errors the engine caught in scripts, as Unity logs them and goes on.</summary>
        public static readonly List<string> errors = new List<string>();

        public static void RegisterScene(int index, Action build) => scenes[index] = build;

        /// <summary>Keeps an object out of the scene: it gets no messages and no lookup finds it.</summary>
        public static GameObject MakePrefab(GameObject go) { go.prefab = true; return go; }

        public static IEnumerable<GameObject> Roots => all.Where(g => g.transform.parent is null && !g.destroyed && !g.prefab).ToList();

        internal static IEnumerable<GameObject> Live() => all.Where(g => g.activeInHierarchy);

        /// <summary>Drops every object, timer and input, as a fresh start of the program has them.</summary>
        public static void Reset()
        {
            foreach (var g in all.ToList()) Kill(g);
            all.Clear(); timers.Clear(); routines.Clear(); destroyQueue.Clear(); errors.Clear(); keys.Clear(); keysBefore.Clear();
            mouseHeld = mouseUp = false; pendingScene = -1; loading = null;
            Time.timeScale = 1; Time.frameCount = 0; Time.time = 0;
            Application.targetFrameRate = -1;
        }

        public static void LoadScene(int index)
        {
            foreach (var g in all.Where(g => g.transform.parent is null && !g.keep).ToList()) Kill(g);
            all.RemoveAll(g => g.destroyed);
            int first = all.Count;
            building = true;
            try { scenes[index](); }
            finally { building = false; }
            foreach (var g in all.Skip(first).ToList())
                if (g.activeInHierarchy) WakeObject(g);
        }

        internal static AsyncOperation LoadAsync(int index)
        {
            loading = new AsyncOperation();
            loadingScene = index;
            return loading;
        }

        static float FrameRate => Application.targetFrameRate > 0 ? Application.targetFrameRate : 30;

        public static void Run(float seconds)
        {
            for (int i = 0, n = Math.Max(1, (int)MathF.Round(seconds * FrameRate)); i < n; i++) Frame();
        }

        public static void Frame()
        {
            Time.unscaledDeltaTime = 1f / FrameRate;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;

            foreach (var mb in Behaviours())
                if (!mb.started && Runs(mb)) { mb.started = true; Call(mb, "Start"); }
            // Only Start and Update are sent; Unity also calls FixedUpdate and LateUpdate each
            // frame, which scripts never get here.
            foreach (var mb in Behaviours())
                if (mb.started && Runs(mb)) Call(mb, "Update");

            foreach (var t in timers.ToList())
            {
                if (!timers.Contains(t)) continue;
                if (Time.time + 1e-4f < t.due) continue;
                timers.Remove(t);
                if (t.owner == null) continue;
                Guard(t.act);
            }
            foreach (var r in routines.ToList())
            {
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
                // Only an unfinished AsyncOperation holds a routine back; anything else yielded, a
                // nested coroutine too, resumes on the next frame, where Unity would wait for it.
                if (r.routine.Current is AsyncOperation op && !op.isDone) continue;
                if (!Guard(() => { if (!r.routine.MoveNext()) routines.Remove(r); })) routines.Remove(r);
            }

            foreach (var o in destroyQueue.ToList()) Kill(o);
            destroyQueue.Clear();
            all.RemoveAll(g => g.destroyed);

            if (loading != null)
            {
                // Progress here climbs a fixed 0.15 per frame up to 0.9, whatever the scene's
                // size, unlike Unity's real loading; the first frame that finds it at 0.9 marks it
                // done and builds the scene at that frame's end.
                if (loading.progress >= 0.9f) { pendingScene = loadingScene; loading.progress = 1; loading.isDone = true; loading = null; }
                else loading.progress = MathF.Min(0.9f, loading.progress + 0.15f);
            }
            if (pendingScene >= 0) { int s = pendingScene; pendingScene = -1; LoadScene(s); }

            keysBefore.Clear();
            keysBefore.UnionWith(keys);
            keys.Clear();
            mouseUp = false;
        }

        internal static void LoadLevel(int index) => pendingScene = index;

        static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.isEnabled && mb.gameObject.activeInHierarchy;

        static List<MonoBehaviour> Behaviours() =>
            all.ToList().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).ToList();

        // Runs act after that many scaled seconds, unless owner is destroyed by then.
        internal static void After(float seconds, Object owner, Action act) => timers.Add((Time.time + seconds, owner, act));

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Guard(() => { if (routine.MoveNext()) routines.Add((owner, routine)); });
            return new Coroutine();
        }

        /// <summary>Reports a contact between two objects, as the physics engine would.</summary>
        public static void Contact(GameObject a, GameObject b)
        {
            var ca = a.GetComponent<Collider>() ?? a.AddComponent<Collider>();
            var cb = b.GetComponent<Collider>() ?? b.AddComponent<Collider>();
            if (ca.isTrigger || cb.isTrigger)
            {
                if (ca.isTrigger) Send(a, "OnTriggerEnter", cb);
                if (cb.isTrigger) Send(b, "OnTriggerEnter", ca);
            }
            else
            {
                Send(a, "OnCollisionEnter", new Collision(b));
                Send(b, "OnCollisionEnter", new Collision(a));
            }
        }

        static void Send(GameObject g, string method, object arg)
        {
            foreach (var mb in g.GetComponents<MonoBehaviour>()) Call(mb, method, arg);
        }

        internal static void Error(string message)
        {
            errors.Add(message);
            Console.Error.WriteLine(message);
        }

        static bool Guard(Action act)
        {
            try { act(); return true; }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Error($"{e.GetType().Name}: {e.Message}\n{e.StackTrace}");
                return false;
            }
        }

        /// <summary>Calls a script's method by name, private ones too; false if it has none.</summary>
        internal static bool Call(MonoBehaviour mb, string name, object arg = null)
        {
            var key = (mb.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = mb.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null || mb.destroyed) return m != null;
            Guard(() => m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null));
            return true;
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.isEnabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        static void WakeObject(GameObject g)
        {
            foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                if (g.activeInHierarchy) Wake(mb);
        }

        internal static void ActivationChanged(GameObject g, bool was)
        {
            if (building || was == g.activeInHierarchy) return;
            bool now = !was;
            foreach (var t in g.transform.Walk().ToList())
            {
                if (t != g.transform && !t.gameObject.active) continue;
                if (now) { if (t.gameObject.activeInHierarchy) WakeObject(t.gameObject); }
                else if (!Under(t, g.transform)) continue;
                else foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (mb.isEnabled && mb.awoken) Call(mb, "OnDisable");
            }
        }

        // True when every object from t up to top is active by itself (so it was active before top changed).
        static bool Under(Transform t, Transform top)
        {
            for (var p = t; p != top; p = p.parent) if (!p.gameObject.active) return false;
            return true;
        }

        static void Kill(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy)
                {
                    g.active = false;
                    ActivationChanged(g, true);
                }
                // No OnDestroy message reaches the scripts of a destroyed object, as Unity would
                // send; only OnDisable goes to those that were active.
                foreach (var t in g.transform.Walk().ToList())
                {
                    t.gameObject.destroyed = true;
                    foreach (var c in t.gameObject.components) c.destroyed = true;
                }
                g.transform.parent?.children.Remove(g.transform);
                g.transform.parentTransform = null;
            }
            else if (o is Component c)
            {
                // Destroying a single component sends no OnDestroy either, and a Transform is
                // removed like any other component, where Unity refuses to destroy one.
                if (c is MonoBehaviour mb && mb.isEnabled && mb.awoken && c.gameObject.activeInHierarchy) Call(mb, "OnDisable");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        // Instantiate: a deep copy whose references inside the copied hierarchy point to the copies.
        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            var src = original as GameObject ?? (original as Component)?.gameObject;
            // Unity copies assets such as a Material too; here any Object that is neither a
            // GameObject nor a Component throws, with the message Unity gives for null.
            if (src == null) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            bool wasBuilding = building;
            building = true;
            GameObject copy;
            try
            {
                copy = CopyTree(src, null, map);
                copy.name = src.name + "(Clone)";
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
                if (position.HasValue) copy.transform.position = position.Value;
                if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            }
            finally { building = wasBuilding; }
            if (!building && copy.activeInHierarchy) ActivationChanged(copy, false);
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name) { tag = src.tag, active = src.active };
            map[src] = g;
            map[src.transform] = g.transform;
            g.transform.parentTransform = parent;
            parent?.children.Add(g.transform);
            g.transform.localPosition = src.transform.localPosition;
            g.transform.localRotation = src.transform.localRotation;
            g.transform.localScale = src.transform.localScale;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType());
                n.go = g;
                if (c is Behaviour b) ((Behaviour)n).isEnabled = b.isEnabled;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (var child in src.transform.children) CopyTree(child.gameObject, g.transform, map);
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(Engine).Assembly;
            for (var t = from.GetType(); t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (t == typeof(MonoBehaviour) || f.IsInitOnly || !engineType && !f.IsPublic) continue;
                    var ft = f.FieldType;
                    // Unity also copies private fields marked SerializeField, Lists and
                    // Serializable classes; for scripts outside the engine this copies only public
                    // fields of these kinds, and the rest keep what the new instance's constructor
                    // gave them.
                    bool serializable = engineType || ft.IsValueType || ft == typeof(string) || typeof(Object).IsAssignableFrom(ft) || ft.IsArray;
                    if (serializable) f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out var n) ? n : o;
            if (v is Array a)
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            return v;
        }
    }
}
