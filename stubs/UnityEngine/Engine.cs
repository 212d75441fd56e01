// Stand-in for the Unity engine: the player loop that Unity runs (life cycle, messages, coroutines,
// Invoke timers, Destroy, Instantiate, scene loading). The host drives it one frame at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static List<GameObject> objects = new List<GameObject>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<(MonoBehaviour mb, string name, float at, float repeat)> invokes = new List<(MonoBehaviour, string, float, float)>();
        static List<(Object o, float at)> toDestroy = new List<(Object, float)>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static (int index, AsyncOperation op)? pendingLoad;
        static int building;

        /// <summary>Seconds of game time in one frame at Time.timeScale 1.</summary>
        public const float FrameStep = 1f / 30f;
        public static int loadedLevel { get; private set; } = -1;
        public static string loadedLevelName { get; private set; } = "";

        // ---------- scenes ----------
        /// <summary>The host registers what each build scene holds.</summary>
        public static void RegisterScene(int index, string name, Action build) => scenes[index] = (name, build);
        public static int SceneIndex(string name)
        {
            foreach (var s in scenes) if (s.Value.name == name) return s.Key;
            return int.TryParse(name, out int i) ? i : -1;
        }
        public static string SceneName(int index) => scenes.TryGetValue(index, out var s) ? s.name : index.ToString();

        internal static AsyncOperation QueueLoad(int index)
        {
            var op = new AsyncOperation();
            pendingLoad = (index, op);
            return op;
        }

        /// <summary>Loads a scene now: every object not kept with DontDestroyOnLoad goes, the new scene is built and wakes.</summary>
        public static void LoadNow(int index)
        {
            foreach (GameObject go in objects.Where(o => o.transform.parent == null && !o.keepOnLoad && !o.destroyed).ToList()) DestroyNow(go);
            objects.RemoveAll(o => o.destroyed);
            loadedLevel = index;
            loadedLevelName = SceneName(index);
            // A scene index with no registered builder still loads here, as an empty scene, unlike
            // Unity, which logs an error and loads nothing for a scene that is not in the build
            // settings.
            if (scenes.TryGetValue(index, out var scene)) Build(scene.build);
            else Debug.Log($"Scene {index} has no scripts in this game: it loads empty.");
            foreach (MonoBehaviour mb in Behaviours().Where(b => b.isOn).ToList()) Call(mb, "OnLevelWasLoaded", index, false);
        }

        /// <summary>Runs a builder with the life cycle held back, as Unity wakes a scene only once it is whole.</summary>
        public static void Build(Action build)
        {
            building++;
            try { build(); }
            finally { building--; }
            if (building == 0) foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToList()) Refresh(go);
        }

        /// <summary>Forgets everything: a new run of the game (tests use it).</summary>
        public static void Reset()
        {
            objects.Clear(); coroutines.Clear(); invokes.Clear(); toDestroy.Clear(); pendingLoad = null;
            loadedLevel = -1; loadedLevelName = "";
            Time.Reset(); Input.Reset(); Time.timeScale = 1f;
        }

        // ---------- objects ----------
        internal static void Register(GameObject go) => objects.Add(go);
        public static IEnumerable<GameObject> Objects() => Live().ToList();
        /// <summary>The live objects without a copy, for lookups that create nothing while they read.</summary>
        internal static IEnumerable<GameObject> Live() => objects.Where(o => !o.destroyed);
        internal static IEnumerable<Component> AllComponents() => Live().SelectMany(o => o.components.Where(c => !c.destroyed));
        static IEnumerable<MonoBehaviour> Behaviours() => AllComponents().OfType<MonoBehaviour>();

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour && building == 0) Refresh(c.gameObject);
        }

        /// <summary>Brings every script under go in line with its object's active state: Awake, OnEnable, OnDisable.</summary>
        internal static void Refresh(GameObject go)
        {
            if (building > 0) return;
            foreach (Transform t in go.transform.SelfAndDescendants().ToList())
                foreach (MonoBehaviour mb in t.gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (mb.destroyed) continue;
                    if (!mb.awoken && mb.gameObject.activeInHierarchy) { mb.awoken = true; Call(mb, "Awake", null, false); }
                    bool on = mb.enabled && mb.gameObject.activeInHierarchy && !mb.destroyed;
                    if (on && !mb.isOn) { mb.isOn = true; Call(mb, "OnEnable", null, false); }
                    else if (!on && mb.isOn)
                    {
                        mb.isOn = false;
                        Call(mb, "OnDisable", null, false);
                        if (!mb.gameObject.activeInHierarchy) StopCoroutines(mb, c => true);
                    }
                }
        }

        internal static void QueueDestroy(Object o, float delay = 0) => toDestroy.Add((o, Time.time + delay));

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject go)
            {
                go.SetActive(false);
                foreach (Transform t in go.transform.SelfAndDescendants().ToList())
                {
                    foreach (Component c in t.gameObject.components) { DestroyComponent(c); }
                    t.gameObject.destroyed = true;
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (o is Component c) { DestroyComponent(c); c.gameObject.components.Remove(c); }
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                if (mb.isOn) { mb.isOn = false; Call(mb, "OnDisable", null, false); }
                if (mb.awoken) Call(mb, "OnDestroy", null, false);
                StopCoroutines(mb, x => true);
                CancelInvokes(mb, null);
            }
            c.destroyed = true;
        }

        static readonly HashSet<Type> coreTypes = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(GameObject), typeof(Transform) };

        internal static Object Clone(Object original, Transform parent)
        {
            if (original is Component comp) return ((GameObject)Clone(comp.gameObject, parent)).GetComponent(comp.GetType());
            if (!(original is GameObject src)) return original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(src, map);
            copy.name = src.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            // Every instance field is copied into the clone, private and non-serialized ones
            // included, unlike Unity, whose Instantiate copies only serialized fields and leaves
            // the rest at the values the new instance starts with.
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                foreach (Type t in TypeChain(pair.Key.GetType()))
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object v = f.GetValue(pair.Key);
                        if (v is Object uo && map.TryGetValue(uo, out Object mapped)) v = mapped;
                        f.SetValue(pair.Value, v);
                    }
            Refresh(copy);
            return copy;
        }

        static IEnumerable<Type> TypeChain(Type t)
        {
            for (; t != null && !coreTypes.Contains(t); t = t.BaseType) yield return t;
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            building++;
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.selfActive = src.selfActive;
            map[src] = go; map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.owner = go; go.components.Add(nc); map[c] = nc;
                if (c is Behaviour b) ((Behaviour)nc).enabled = b.enabled;
            }
            foreach (Transform child in src.transform.children.ToList())
                CloneTree(child.gameObject, map).transform.SetParent(go.transform, false);
            building--;
            return go;
        }

        // ---------- messages ----------
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Methods(Type type, string name)
        {
            if (!methodCache.TryGetValue((type, name), out var ms))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(x => x.GetBaseDefinition() == m.GetBaseDefinition())));
                methodCache[(type, name)] = ms = list.ToArray();
            }
            return ms;
        }

        static readonly object NoMethod = new object();

        /// <summary>Calls a script's method by name with 0 or 1 argument; an exception is logged as Unity does.</summary>
        internal static object Call(MonoBehaviour mb, string name, object arg, bool argGiven)
        {
            MethodInfo[] ms = Methods(mb.GetType(), name);
            if (ms.Length == 0) return NoMethod;
            MethodInfo m = ms.FirstOrDefault(x => x.GetParameters().Length == 1 && arg != null && x.GetParameters()[0].ParameterType.IsInstanceOfType(arg))
                ?? ms.FirstOrDefault(x => x.GetParameters().Length == (arg != null || argGiven ? 1 : 0)) ?? ms[0];
            object[] args = m.GetParameters().Length == 0 ? null : new[] { ConvertArg(arg, m.GetParameters()[0].ParameterType) };
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        static object ConvertArg(object arg, Type t)
        {
            if (arg == null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(arg)) return arg;
            try { return Convert.ChangeType(arg, t); } catch { return t.IsValueType ? Activator.CreateInstance(t) : null; }
        }

        /// <summary>SendMessage: every enabled script of the object that has the method gets it.</summary>
        internal static bool Deliver(GameObject go, string name, object arg)
        {
            bool any = false;
            // Disabled scripts are skipped here, unlike Unity, whose SendMessage also reaches
            // scripts that are disabled on an active object.
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().Where(b => b.enabled && !b.destroyed).ToList())
            {
                object r = Call(mb, name, arg, arg != null);
                if (r == NoMethod) continue;
                any = true;
                if (r is IEnumerator e) StartCoroutine(mb, e, name);
            }
            return any;
        }

        // ---------- coroutines ----------
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string name)
        {
            if (!mb.gameObject.activeInHierarchy)
            {
                Debug.LogError($"Coroutine couldn't be started because the game object '{mb.name}' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = mb, root = routine, methodName = name };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in coroutines.Where(c => c.owner == (object)mb && which(c)).ToList()) { c.done = true; coroutines.Remove(c); }
        }

        enum Phase { Update, EndOfFrame }

        static bool Ready(Coroutine c, Phase phase)
        {
            switch (c.waitingOn)
            {
                case null: return phase == Phase.Update;
                case WaitForEndOfFrame _: return phase == Phase.EndOfFrame;
                case WaitForSeconds _: return phase == Phase.Update && Time.time >= c.resumeAt;
                case WaitForSecondsRealtime _: return phase == Phase.Update && Time.realtimeSinceStartup >= c.resumeAt;
                case Coroutine other: return phase == Phase.Update && other.done;
                case AsyncOperation op: return phase == Phase.Update && op.isDone;
                default: return phase == Phase.Update;
            }
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; c.stack.Clear(); }
                if (!more)
                {
                    if (c.stack.Count > 0) c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; coroutines.Remove(c); }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                c.waitingOn = y;
                if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                if (y is WaitForSecondsRealtime r) c.resumeAt = Time.realtimeSinceStartup + r.seconds;
                return;
            }
        }

        static void RunCoroutines(Phase phase)
        {
            foreach (Coroutine c in coroutines.ToList())
                if (!c.done && c.owner && c.owner.gameObject.activeInHierarchy && Ready(c, phase)) Step(c);
        }

        // ---------- Invoke ----------
        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float repeat) => invokes.Add((mb, name, Time.time + time, repeat));
        internal static void CancelInvokes(MonoBehaviour mb, string name) => invokes.RemoveAll(i => i.mb == (object)mb && (name == null || i.name == name));
        internal static bool IsInvoking(MonoBehaviour mb, string name) => invokes.Any(i => i.mb == (object)mb && (name == null || i.name == name));

        static void RunInvokes()
        {
            foreach (var inv in invokes.Where(i => Time.time >= i.at).ToList())
            {
                if (!invokes.Remove(inv)) continue;
                if (!inv.mb) continue;
                if (inv.repeat >= 0) invokes.Add((inv.mb, inv.name, inv.at + Math.Max(inv.repeat, FrameStep), inv.repeat));
                if (!inv.mb.gameObject.activeInHierarchy) continue;
                object r = Call(inv.mb, inv.name, null, false);
                if (r is IEnumerator e) StartCoroutine(inv.mb, e, inv.name);
            }
        }

        // ---------- the frame ----------
        static void Each(string message)
        {
            foreach (MonoBehaviour mb in Behaviours().Where(b => b.isOn).ToList())
                if (mb.isOn && !mb.destroyed) Call(mb, message, null, false);
        }

        /// <summary>One frame of the player loop, in Unity's order.</summary>
        public static void Frame()
        {
            // Game time moves by the fixed FrameStep each frame, unlike Unity, where the length of
            // a frame varies with how long the frame took.
            Time.Advance(FrameStep);
            foreach (MonoBehaviour mb in Behaviours().Where(b => b.isOn && !b.started).ToList())
            {
                if (!mb.isOn || mb.started) continue;
                mb.started = true;
                if (Call(mb, "Start", null, false) is IEnumerator e) StartCoroutine(mb, e, "Start");
            }
            // FixedUpdate and the physics step run exactly once per frame here, unlike Unity,
            // which runs them zero or more times per frame to keep pace with fixedDeltaTime.
            Each("FixedUpdate");
            Physics.Simulate(Time.fixedDeltaTime);
            Each("Update");
            RunCoroutines(Phase.Update);
            RunInvokes();
            Each("LateUpdate");
            RunCoroutines(Phase.EndOfFrame);
            foreach (var d in toDestroy.Where(d => Time.time >= d.at).ToList()) { toDestroy.Remove(d); DestroyNow(d.o); }
            objects.RemoveAll(o => o.destroyed);
            if (pendingLoad is var (index, op))
            {
                pendingLoad = null;
                LoadNow(index);
                op.isDone = true;
            }
            Input.EndFrame();
        }

        /// <summary>Runs frames for the given seconds of game time.</summary>
        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / FrameStep));
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>The app leaves the screen (true) or comes back (false): OnApplicationPause on every enabled script.</summary>
        public static void Pause(bool paused)
        {
            foreach (MonoBehaviour mb in Behaviours().Where(b => b.isOn).ToList()) Call(mb, "OnApplicationPause", paused, true);
        }

        /// <summary>Application.Quit and the end of a run: pause and quit messages, then PlayerPrefs are saved.</summary>
        public static void Quit()
        {
            Pause(true);
            Each("OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }
}
