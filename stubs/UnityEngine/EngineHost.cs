// Stand-in for the Unity engine (not rebuilt): the host that runs the scripts as Unity would.
// It registers and loads scenes (built in code by their builders), runs frames (Start, the tap,
// Update, coroutines and Invokes, deferred destroys, a pending scene load), and records what
// the engine's own part would show (opened URLs, log lines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FrameTime = 0.02f;
        public static readonly List<string> OpenedURLs = new List<string>();
        public static readonly List<string> Log = new List<string>();

        internal static int loadedIndex = -1;
        internal static string loadedName = "";
        internal static bool tapOverUI;

        static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Pending> destroys = new List<Pending>();
        static int frame, pendingLoad = -1;
        static AsyncOperation pendingOperation;
        static bool building;
        static GameObject tapTarget;
        static bool tapPending;
        static KeyCode keyPending;

        class Routine
        {
            public MonoBehaviour owner;
            public string name;
            public IEnumerator root;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public readonly Coroutine handle = new Coroutine();
            public object wait;
            public double resumeAt;
            public int readyFrame;
            public bool stopped;
        }

        class Pending
        {
            public Object target;
            public string method;
            public double at;
            public int afterFrame;
        }

        // ---- the host API (the engine's own part, for example/ and tests) ----

        public static void RegisterScene(int index, string name, Action build)
        {
            scenes[index] = new KeyValuePair<string, Action>(name, build);
        }

        public static void LoadScene(int index)
        {
            RequestLoad(index);
            LoadPending();
        }

        /// <summary>
        /// Unlike Unity, frames run only when the host calls Frame. Each one adds a fixed 0.02 s of
        /// unscaled time, while Unity runs frames continuously and measures how long each one
        /// takes.
        /// </summary>
        public static void Frame()
        {
            frame++;
            Time.unscaledNow += FrameTime;
            Time.now += Time.deltaTime;
            Input.mouseDown = tapPending;
            Input.keyDown = keyPending;
            tapPending = false;
            keyPending = KeyCode.None;

            foreach (MonoBehaviour mb in Behaviours())
                if (mb.awoken && !mb.started && mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed)
                {
                    mb.started = true;
                    Call(mb, "Start");
                }

            // OnMouseDown goes to every enabled script on the tapped object, with no collider and
            // no raycast. Unity needs a Collider on the object and picks that object with a
            // raycast from the pointer.
            if (tapTarget != null && tapTarget.IsLive && tapTarget.activeInHierarchy)
                foreach (Component c in tapTarget.components.ToArray())
                    if (c is MonoBehaviour mb && mb.enabled) Call(mb, "OnMouseDown");
            tapTarget = null;

            foreach (MonoBehaviour mb in Behaviours())
                if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed) Call(mb, "Update");

            foreach (Routine r in routines.ToArray())
                if (!r.stopped && Ready(r)) Step(r);
            routines.RemoveAll(r => r.stopped);

            foreach (Pending p in invokes.ToArray())
                if (Due(p))
                {
                    invokes.Remove(p);
                    // When the script has no method of that name, Call returns false and the
                    // Invoke is dropped without a word, whereas Unity logs an error for a method
                    // it cannot invoke.
                    if (!p.target.destroyed) Call((MonoBehaviour)p.target, p.method);
                }

            foreach (Pending p in destroys.ToArray())
                if (Due(p))
                {
                    destroys.Remove(p);
                    DestroyNow(p.target);
                }

            Input.mouseDown = false;
            Input.keyDown = KeyCode.None;
            tapOverUI = false;
            LoadPending();
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-4);
            for (int i = 0; i < frames; i++) Frame();
        }

        // A tap on target (null: on nothing), over a UI element or not; runs the frame it lands in.
        public static void Tap(GameObject target, bool overUI = false)
        {
            tapTarget = target;
            tapPending = true;
            tapOverUI = overUI;
            Frame();
        }

        public static void PressKey(KeyCode key)
        {
            keyPending = key;
            Frame();
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in LiveObjects())
                if (go.name == name) return go;
            return null;
        }

        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            OpenedURLs.Clear();
            Log.Clear();
            PlayerPrefs.DeleteAll();
            Time.now = Time.unscaledNow = 0;
            Time.timeScale = 1f;
            frame = 0;
            pendingLoad = -1;
            loadedIndex = -1;
            loadedName = "";
            tapTarget = null;
            tapPending = tapOverUI = false;
            keyPending = KeyCode.None;
            UnityEngine.EventSystems.EventSystem.current = null;
        }

        // Marks a built hierarchy as an asset (a prefab): not live, only copied by Instantiate.
        public static GameObject Prefab(GameObject root)
        {
            root.asset = true;
            return root;
        }

        // ---- engine internals ----

        internal static void Register(GameObject go) { objects.Add(go); }

        internal static IEnumerable<GameObject> LiveObjects()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.IsLive) yield return go;
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in LiveObjects())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        internal static Component Attach(GameObject go, Type type, bool wake)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c.owner = go;
            go.components.Add(c);
            if (wake && c is MonoBehaviour mb && !building && go.IsLive && go.activeInHierarchy) Awake(mb);
            return c;
        }

        static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake");
        }

        // Awake for every component of go's hierarchy that is live, active and not yet awake.
        internal static void Wake(GameObject go)
        {
            if (building || !go.IsLive || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb && !mb.awoken) Awake(mb);
            foreach (Transform child in go.transform.children.ToArray()) Wake(child.gameObject);
        }

        static MethodInfo Method(Type type, string name)
        {
            for (; type != null && type != typeof(MonoBehaviour); type = type.BaseType)
            {
                MethodInfo m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        // Calls a parameterless method of any access; false when the script has none.
        internal static bool Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) return false;
            object result = Run(m, mb);
            if (result is IEnumerator routine) mb.StartCoroutine(routine);
            return true;
        }

        internal static object Invoke(MonoBehaviour mb, string name)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null) throw new MissingMethodException(mb.GetType().Name, name);
            return Run(m, mb);
        }

        static object Run(MethodInfo m, object target)
        {
            try { return m.Invoke(target, null); }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        // ---- coroutines and Invoke ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Routine r = new Routine { owner = owner, name = name, root = routine };
            r.stack.Push(routine);
            routines.Add(r);
            Step(r);
            return r.handle;
        }

        static bool Ready(Routine r)
        {
            if (r.owner.destroyed) { r.stopped = true; return false; }
            if (frame < r.readyFrame) return false;
            if (r.wait is WaitForSeconds) return Time.now >= r.resumeAt - 1e-5;
            if (r.wait is Coroutine c) return c.done;
            if (r.wait is AsyncOperation op) return op.isDone;
            return true;
        }

        static void Step(Routine r)
        {
            while (true)
            {
                IEnumerator top = r.stack.Peek();
                bool moved = top.MoveNext();
                if (r.stopped) { r.handle.done = true; return; }
                if (!moved)
                {
                    r.stack.Pop();
                    if (r.stack.Count == 0) { r.stopped = r.handle.done = true; return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = y;
                r.readyFrame = frame + 1;
                if (y is WaitForSeconds w) r.resumeAt = Time.now + w.seconds;
                return;
            }
        }

        internal static void StopRoutines(MonoBehaviour owner, IEnumerator routine, string name)
        {
            foreach (Routine r in routines)
                if (r.owner == (object)owner && (routine != null ? r.root == routine : r.name == name))
                    r.stopped = r.handle.done = true;
        }

        internal static void StopRoutinesUnder(GameObject go)
        {
            foreach (Routine r in routines)
                if (IsUnder(r.owner.transform, go.transform)) r.stopped = r.handle.done = true;
        }

        static bool IsUnder(Transform t, Transform root)
        {
            for (; t != null; t = t.parent)
                if (t == (object)root) return true;
            return false;
        }

        internal static void InvokeLater(MonoBehaviour mb, string method, float time)
        {
            invokes.Add(new Pending { target = mb, method = method, at = Time.now + time, afterFrame = frame });
        }

        static bool Due(Pending p) { return frame > p.afterFrame && Time.now >= p.at - 1e-5; }

        // ---- destroy ----

        internal static void DestroyLater(Object obj, float t)
        {
            if ((object)obj == null) return;
            destroys.Add(new Pending { target = obj, at = Time.now + t, afterFrame = t > 0 ? frame : frame - 1 });
        }

        /// <summary>
        /// Unlike Unity, no OnDisable or OnDestroy message is sent when an object or component is
        /// destroyed. Destroying a Transform is ignored here without the error that Unity logs for
        /// it.
        /// </summary>
        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
                foreach (Component c in go.components) c.destroyed = true;
                go.transform.SetParent(null, false);
                go.destroyed = true;
                objects.Remove(go);
                StopRoutinesUnder(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.owner.components.Remove(c);
                c.destroyed = true;
            }
        }

        // ---- scenes ----

        internal static int SceneIndex(string name)
        {
            foreach (KeyValuePair<int, KeyValuePair<string, Action>> scene in scenes)
                if (scene.Value.Key == name) return scene.Key;
            throw new ArgumentException("Scene '" + name + "' is not registered");
        }

        internal static AsyncOperation RequestLoad(int index)
        {
            if (!scenes.ContainsKey(index)) throw new ArgumentException("Scene " + index + " is not registered");
            pendingLoad = index;
            return pendingOperation = new AsyncOperation();
        }

        /// <summary>
        /// The requested scene is built and awoken at the end of the frame that asked for it, and
        /// its AsyncOperation is done at once, even for loads that Unity would spread over several
        /// frames.
        /// </summary>
        static void LoadPending()
        {
            if (pendingLoad < 0) return;
            int index = pendingLoad;
            AsyncOperation operation = pendingOperation;
            pendingLoad = -1;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && !go.persistent) DestroyNow(go);
            routines.RemoveAll(r => r.owner.destroyed);
            invokes.RemoveAll(p => p.target.destroyed);
            destroys.RemoveAll(p => p.target.destroyed);
            loadedIndex = index;
            loadedName = scenes[index].Key;
            building = true;
            try { scenes[index].Value(); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null) Wake(go);
            operation.isDone = true;
        }

        // ---- Instantiate ----

        internal static T Clone<T>(T original, Vector3? position = null) where T : Object
        {
            GameObject source = (original as GameObject) ?? (original as Component).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceComparer.Instance);
            GameObject copy = CopyTree(source, map);
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
            Wake(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name) { active = source.active };
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.components)
                if (!(c is Transform)) map[c] = Attach(go, c.GetType(), false);
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        // Copies what Unity serializes: public fields and [SerializeField] ones of the scripts,
        // every field of the engine's own components, remapping references inside the copy.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engineType = from.GetType().Namespace != null && from.GetType().Namespace.StartsWith("UnityEngine");
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly) continue;
                    if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (!engineType && !Serializable(f.FieldType)) continue;
                    f.SetValue(to, Remap(f.GetValue(from), map));
                }
        }

        static bool Serializable(Type type)
        {
            if (type.IsArray) return Serializable(type.GetElementType());
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(type.GetGenericArguments()[0]);
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || typeof(Object).IsAssignableFrom(type)
                || (type.IsValueType && type.Namespace == "UnityEngine");
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }

        sealed class ReferenceComparer : IEqualityComparer<Object>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();
            public bool Equals(Object a, Object b) { return ReferenceEquals(a, b); }
            public int GetHashCode(Object o) { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
        }
    }
}
