// Stand-in for Unity's engine: the player loop. EngineHost is the host side that tests and the example drive
// in Unity's place (frames, scene loads, input); it also keeps the live objects, messages, Invokes and destroys.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        class InvokeEntry
        {
            public MonoBehaviour target;
            public string method;
            public float due;
            public float rate;
        }

        static readonly List<GameObject> live = new List<GameObject>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
        static readonly List<KeyValuePair<string, AsyncOperation>> pendingLoads = new List<KeyValuePair<string, AsyncOperation>>();
        static readonly Dictionary<string, MethodInfo[]> methodCache = new Dictionary<string, MethodInfo[]>();
        static bool inFrame;

        public static string ResourcesPath = Path.Combine(AppContext.BaseDirectory, "Resources");

        // Raised after a scene load (single or additive) so the caller can build that scene's objects.
        public static event Action<string> SceneLoaded;

        // Exceptions thrown by game callbacks; like Unity, they are logged and the frame goes on.
        public static readonly List<Exception> Errors = new List<Exception>();

        public static string ActiveScene { get; internal set; } = "";

        public static void Reset()
        {
            foreach (GameObject go in live.ToArray())
            {
                if (!go.destroyed && go.transform.parent == null)
                {
                    DestroyNow(go);
                }
            }
            live.Clear();
            invokes.Clear();
            toDestroy.Clear();
            pendingLoads.Clear();
            Errors.Clear();
            SceneLoaded = null;
            ActiveScene = "";
            inFrame = false;
            PlayerPrefs.DeleteAll();
            Time.ResetClock();
            Input.ResetState();
            Resources.ClearCache();
            Physics.ResetState();
        }

        public static void RunSeconds(float seconds, float dt = 1f / 60f)
        {
            RunFrames((int)Math.Ceiling(seconds / dt - 1e-4), dt);
        }

        public static void RunFrames(int frames, float dt = 1f / 60f)
        {
            for (int i = 0; i < frames; i++)
            {
                Frame(dt);
            }
        }

        /// <summary>
        /// No FixedUpdate message is ever sent, and physics is stepped exactly once a frame,
        /// between Start and Update, whereas Unity calls FixedUpdate and steps physics on a fixed
        /// timestep, zero or more times a frame.
        /// </summary>
        static void Frame(float dt)
        {
            inFrame = true;
            try
            {
                Time.Advance(dt);
                Input.BeginFrame();
                foreach (MonoBehaviour mb in Behaviours())
                {
                    if (!mb.started && Runs(mb))
                    {
                        mb.started = true;
                        CallMessage(mb, "Start", null, false);
                    }
                }
                Physics.Step();
                foreach (MonoBehaviour mb in Behaviours())
                {
                    if (mb.started && Runs(mb))
                    {
                        CallMessage(mb, "Update", null, false);
                    }
                }
                RunInvokes();
                foreach (MonoBehaviour mb in Behaviours())
                {
                    if (mb.started && Runs(mb))
                    {
                        CallMessage(mb, "LateUpdate", null, false);
                    }
                }
                for (int guard = 0; guard < 100; guard++)
                {
                    List<KeyValuePair<Object, float>> due = toDestroy.FindAll(p => p.Value <= Time.time);
                    if (due.Count == 0)
                    {
                        break;
                    }
                    toDestroy.RemoveAll(p => p.Value <= Time.time);
                    foreach (KeyValuePair<Object, float> p in due)
                    {
                        DestroyNow(p.Key);
                    }
                }
            }
            finally
            {
                inFrame = false;
            }
            List<KeyValuePair<string, AsyncOperation>> loads = new List<KeyValuePair<string, AsyncOperation>>(pendingLoads);
            pendingLoads.Clear();
            foreach (KeyValuePair<string, AsyncOperation> l in loads)
            {
                DoLoad(l.Key, l.Value.additive);
                l.Value.Finish();
            }
        }

        static bool Runs(MonoBehaviour mb)
        {
            return !mb.destroyed && mb.enabled && mb.go.activeInHierarchy;
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject go in live.ToArray())
            {
                if (go.destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                foreach (Component c in go.components)
                {
                    if (c is MonoBehaviour)
                    {
                        list.Add((MonoBehaviour)c);
                    }
                }
            }
            return list;
        }

        // ---- scenes ----
        public static void LoadScene(string name)
        {
            DoLoad(name, false);
        }

        internal static AsyncOperation RequestLoad(string name, bool additive, bool async)
        {
            AsyncOperation op = new AsyncOperation();
            op.additive = additive;
            // A load asked for as async, or during a frame, waits for the end of the current or
            // next frame run and is then done whole in one step; Unity's LoadScene finishes in the
            // next frame and its async loads may span several frames.
            if (async || inFrame)
            {
                pendingLoads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            }
            else
            {
                DoLoad(name, additive);
                op.Finish();
            }
            return op;
        }

        static void DoLoad(string name, bool additive)
        {
            if (!additive)
            {
                foreach (GameObject go in live.ToArray())
                {
                    if (!go.destroyed && go.transform.parent == null && !go.dontDestroy)
                    {
                        DestroyNow(go);
                    }
                }
                ActiveScene = name;
            }
            // No scene content is read from any file: a load only clears the old roots and raises
            // SceneLoaded, so a scene holds just what its handlers build.
            if (SceneLoaded != null)
            {
                SceneLoaded(name);
            }
        }

        // ---- input ----
        public static void SetKey(KeyCode key, bool down)
        {
            Input.Set((int)key, down);
        }

        public static void SetMouseButton(int button, bool down)
        {
            Input.Set((int)KeyCode.Mouse0 + button, down);
        }

        public static void SetAxis(string axis, float value)
        {
            Input.axes[axis] = value;
        }

        // ---- object registry ----
        internal static void Register(GameObject go)
        {
            live.Add(go);
        }

        internal static List<GameObject> LiveObjects()
        {
            return live.FindAll(g => !g.destroyed);
        }

        internal static IEnumerable<Object> FindAll(Type type)
        {
            foreach (GameObject go in LiveObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    yield return go;
                }
                foreach (Component c in go.components.ToArray())
                {
                    if (!c.destroyed && type.IsInstanceOfType(c))
                    {
                        yield return c;
                    }
                }
            }
        }

        internal static bool PathMatches(Transform t, string path)
        {
            string[] parts = path.TrimStart('/').Split('/');
            bool rooted = path.StartsWith("/");
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t.name != parts[i])
                {
                    return false;
                }
                t = t.parent;
            }
            return !rooted || t == null;
        }

        // ---- lifecycle ----
        internal static void ChangeActivity(GameObject go, bool on)
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            CollectSubtree(go, list);
            foreach (MonoBehaviour mb in list)
            {
                if (on)
                {
                    Activate(mb);
                }
                else if (mb.awoken && mb.enabled && !mb.destroyed)
                {
                    CallMessage(mb, "OnDisable", null, false);
                }
            }
        }

        static void CollectSubtree(GameObject go, List<MonoBehaviour> list)
        {
            foreach (Component c in go.components)
            {
                if (c is MonoBehaviour)
                {
                    list.Add((MonoBehaviour)c);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.go.activeSelf)
                {
                    CollectSubtree(child.go, list);
                }
            }
        }

        internal static void Activate(MonoBehaviour mb)
        {
            if (mb.destroyed)
            {
                return;
            }
            if (!mb.awoken)
            {
                mb.awoken = true;
                CallMessage(mb, "Awake", null, false);
            }
            if (mb.enabled && !mb.destroyed && mb.go.activeInHierarchy)
            {
                CallMessage(mb, "OnEnable", null, false);
            }
        }

        static MethodInfo[] Methods(Type type, string name)
        {
            string key = type.AssemblyQualifiedName + ":" + name;
            MethodInfo[] found;
            if (!methodCache.TryGetValue(key, out found))
            {
                List<MethodInfo> list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition
                            && !list.Exists(o => o.GetBaseDefinition() == m.GetBaseDefinition() || SameParams(o, m)))
                        {
                            list.Add(m);
                        }
                    }
                }
                found = list.ToArray();
                methodCache[key] = found;
            }
            return found;
        }

        static bool SameParams(MethodInfo a, MethodInfo b)
        {
            ParameterInfo[] pa = a.GetParameters(), pb = b.GetParameters();
            return pa.Length == pb.Length && (pa.Length == 0 || pa[0].ParameterType == pb[0].ParameterType);
        }

        // Calls the named method (any access level) on a behaviour with the argument, or with none if it takes none.
        internal static bool CallMessage(Component c, string name, object arg, bool withArg)
        {
            MethodInfo best = null;
            foreach (MethodInfo m in Methods(c.GetType(), name))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1 && withArg && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))
                {
                    best = m;
                    break;
                }
                if (ps.Length == 0 && best == null)
                {
                    best = m;
                }
            }
            if (best == null)
            {
                return false;
            }
            try
            {
                // Calling an iterator method runs none of its body, so an IEnumerator Start does
                // nothing here, while Unity runs such a Start as a coroutine.
                best.Invoke(c, best.GetParameters().Length == 1 ? new object[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Errors.Add(e.InnerException);
                Debug.LogException(e.InnerException);
            }
            return true;
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
        {
            InvokeEntry e = new InvokeEntry();
            e.target = mb;
            e.method = method;
            e.due = Time.time + time;
            e.rate = rate;
            invokes.Add(e);
        }

        internal static void CancelInvokes(MonoBehaviour mb, string method)
        {
            invokes.RemoveAll(e => ReferenceEquals(e.target, mb) && (method == null || e.method == method));
        }

        static void RunInvokes()
        {
            List<InvokeEntry> due = invokes.FindAll(e => e.due <= Time.time);
            due.Sort((a, b) => a.due.CompareTo(b.due));
            foreach (InvokeEntry e in due)
            {
                while (invokes.Contains(e) && e.due <= Time.time)
                {
                    if (e.target.destroyed)
                    {
                        invokes.Remove(e);
                        break;
                    }
                    if (e.rate > 0f)
                    {
                        e.due += e.rate;
                    }
                    else
                    {
                        invokes.Remove(e);
                    }
                    CallMessage(e.target, e.method, null, false);
                }
            }
        }

        // ---- destroy ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.transform.parent != null)
                {
                    go.transform.parent.children.Remove(go.transform);
                    go.transform.parentTransform = null;
                }
                DestroyTree(go);
                return;
            }
            Component c = obj as Component;
            // Destroying a Transform is silently ignored here; Unity refuses it too but logs an
            // error.
            if (c is Transform)
            {
                return;
            }
            if (c != null)
            {
                DestroyComponent(c, c.go.activeInHierarchy);
                c.go.components.Remove(c);
                return;
            }
            obj.destroyed = true;
        }

        static void DestroyTree(GameObject go)
        {
            bool active = go.activeInHierarchy;
            foreach (Transform child in go.transform.children.ToArray())
            {
                DestroyTree(child.go);
            }
            foreach (Component c in go.components.ToArray())
            {
                DestroyComponent(c, active);
            }
            go.destroyed = true;
            live.Remove(go);
        }

        static void DestroyComponent(Component c, bool active)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null && mb.awoken)
            {
                if (active && mb.enabled)
                {
                    CallMessage(mb, "OnDisable", null, false);
                }
                CallMessage(mb, "OnDestroy", null, false);
            }
            if (mb != null)
            {
                CancelInvokes(mb, null);
            }
            c.destroyed = true;
        }
    }
}
