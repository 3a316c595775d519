// The engine stand-in's runner: it does Unity's part for the example and the tests (not a Unity
// API). Rules carried here:
// - Frames: Awake and OnEnable when a behaviour is added to an active object (or when its object
//   becomes active), Start before its first Update, Update every frame for active and enabled
//   behaviours, then coroutines, invokes, tweens, physics and LateUpdate; OnDisable and OnDestroy.
//   Coroutines wait on `yield return null`, WaitForSeconds, an AsyncOperation, a Coroutine or a
//   nested IEnumerator. Time.deltaTime is the frame time times Time.timeScale; invokes, waits and
//   tweens run on it.
// - Scenes: LoadScene/LoadSceneAsync swap the root objects at the end of the frame; what a scene
//   holds at its root is what the example registers for it with RegisterScene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Holds the simulated world in static lists that every call shares. Frame advances Time and
    /// sends the frame's messages in a fixed order, then EndOfFrame runs due destroys and scene
    /// swaps. As objects change, Add, ActiveChanged, EnabledChanged and DestroyNow send Awake,
    /// OnEnable, OnDisable and OnDestroy through Call.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static event Action Tick;
        internal static bool MakingAsset, quit;
        internal static string pendingScene;
        internal static AsyncOperation pendingLoad;

        /// <summary>Seconds a frame lasts: 30 frames a second, as the game asks.</summary>
        public static float FrameTime = 1f / 30f;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>True once the game called Application.Quit.</summary>
        public static bool Quit => quit;

        /// <summary>True when the game has switched the object on or off.</summary>
        public static bool Toggled(GameObject go) => go.toggled;

        /// <summary>The scene's root objects.</summary>
        public static List<Transform> Roots() => Scene().Where(o => o.transform.parent == null).Select(o => o.transform).ToList();

        /// <summary>Runs the [RuntimeInitializeOnLoadMethod] methods of the given assemblies.</summary>
        public static void RunInitializers(params Assembly[] assemblies)
        {
            foreach (var m in assemblies.SelectMany(a => a.GetTypes()).SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                .Where(m => m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() != null))
                m.Invoke(null, null);
            EndOfFrame();
        }

        /// <summary>Loads a scene at once, as the player does when the game starts.</summary>
        public static void LoadScene(string name) { pendingScene = name; EndOfFrame(); }

        public class PendingInvoke { public MonoBehaviour target; public string method; public float at; }

        internal static IEnumerable<GameObject> Scene() => objects.Where(o => o.Alive && !o.isAsset).ToList();
        static IEnumerable<MonoBehaviour> Live() => Scene().Where(o => o.activeInHierarchy)
            .SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        public static void Frame()
        {
            // Every frame lasts FrameTime of game time whatever the wall clock does; Unity's
            // deltaTime is the measured length of the last frame, scaled.
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            foreach (var b in Live()) if (b.Alive && b.isActiveAndEnabled && !b.started) { b.started = true; Call(b, "Start", null); }
            foreach (var b in Live()) if (b.Alive && b.isActiveAndEnabled && b.started) Call(b, "Update", null);
            foreach (var b in Live()) foreach (var c in b.coroutines.ToList()) if (b.isActiveAndEnabled && c.frame != Time.frameCount) c.Step();
            foreach (var i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (i.target) Call(i.target, i.method, null);
            }
            Tick?.Invoke();
            foreach (var c in Scene().Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList())
                if (c is AI.NavMeshAgent a) a.Walk();
                else if (c is ParticleSystem p) p.Advance();
            // Physics steps once a frame here, after Update, coroutines and invokes; Unity
            // simulates on a fixed timestep before Update.
            Physics.Step();
            foreach (var b in Live()) if (b.Alive && b.isActiveAndEnabled && b.started) Call(b, "LateUpdate", null);
            EndOfFrame();
        }

        public static void Run(float seconds)
        {
            for (float t = 0; t < seconds; t += FrameTime) Frame();
        }

        /// <summary>Tells the game's behaviours that the app went to the background or came back.</summary>
        public static void ApplicationPause(bool paused)
        {
            foreach (var b in Live()) Call(b, "OnApplicationPause", paused);
        }

        static void EndOfFrame()
        {
            foreach (var d in destroyQueue.Where(d => d.at <= Time.time).ToList()) { destroyQueue.Remove(d); DestroyNow(d.obj); }
            // An async scene load ends at the first frame end with allowSceneActivation true and
            // takes no loading time, unlike Unity's.
            if (pendingLoad is SceneLoad load && load.allowSceneActivation && pendingScene == null) pendingScene = load.scene;
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                foreach (var o in Scene().Where(o => o.transform.parent == null).ToList()) DestroyNow(o);
                SceneManager.active = new Scene { name = name };
                if (scenes.TryGetValue(name, out var build)) build();
                if (pendingLoad != null) { pendingLoad.done = true; pendingLoad = null; }
            }
        }

        internal static void DestroyLater(Object obj, float t) => destroyQueue.Add((obj, Time.time + t));

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy) ActiveChanged(go, false);
                foreach (var c in go.transform.children.ToList()) DestroyNow(c.gameObject);
                foreach (var b in go.components.OfType<MonoBehaviour>()) if (b.awoken) Call(b, "OnDestroy", null);
                go.destroyed = true;
                go.transform.parent_?.children.Remove(go.transform);
                objects.Remove(go);
                foreach (var c in go.components) c.destroyed = true;
            }
            else if (obj is Component c)
            {
                // A behaviour destroyed on an inactive object gets no OnDestroy here, even after
                // Awake; Unity sends it to any behaviour whose object was once active.
                if (c is MonoBehaviour b && b.go.activeInHierarchy) { if (b.onEnabled) Call(b, "OnDisable", null); b.StopAllCoroutines(); Call(b, "OnDestroy", null); }
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (var t in go.transform.Self(!active).ToList())
            {
                // Activation restarts every ParticleSystem; Unity plays one on activation only
                // when Play On Awake is set.
                if (active) foreach (var p in t.go.components.OfType<ParticleSystem>()) p.Play();
                else foreach (var a in t.go.components.OfType<AI.NavMeshAgent>()) a.Forget();
                foreach (var b in t.go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (active && t.go.activeInHierarchy) Wake(b);
                    else if (!active && b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable", null); b.StopAllCoroutines(); }
                }
            }
        }

        internal static void EnabledChanged(MonoBehaviour b, bool enabled)
        {
            // Disabling stops the behaviour's coroutines here; in Unity they keep running until
            // its object goes inactive or it is destroyed.
            if (enabled) Wake(b);
            else if (b.onEnabled) { b.onEnabled = false; Call(b, "OnDisable", null); b.StopAllCoroutines(); }
        }

        static void Wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake", null); }
            if (b.enabled && !b.onEnabled && b.Alive && b.go.activeInHierarchy) { b.onEnabled = true; Call(b, "OnEnable", null); }
        }

        internal static bool IsEngineType(Type t) => t.Assembly == typeof(Engine).Assembly;

        internal static Component Add(GameObject go, Type type, bool wire)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.go = go;
            go.components.Add(c);
            if (wire && !IsEngineType(type)) Wire(c, 0);
            bool trigger = Method(type, "OnTriggerEnter") != null, collision = Method(type, "OnCollisionEnter") != null;
            if (!IsEngineType(type) && (trigger || collision) && !go.components.OfType<Collider>().Any()) ((Collider)go.GetComponent(typeof(Collider))).isTrigger = !collision;
            if (c is MonoBehaviour b && go.activeInHierarchy) Wake(b);
            return c;
        }

        static readonly Type[] onSelf = { typeof(AI.NavMeshAgent), typeof(Rigidbody), typeof(Collider), typeof(Animator) };

        /// <summary>Gives the null engine-object fields what the scene would have wired.</summary>
        static void Wire(Component c, int depth)
        {
            if (depth > 3) return;
            for (Type t = c.GetType(); t != null && !IsEngineType(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (f.GetValue(c) != null) continue;
                    Type ft = f.FieldType;
                    if (ft.IsArray && typeof(Object).IsAssignableFrom(ft.GetElementType()))
                    {
                        int n = ArrayLength(ft.GetElementType());
                        var arr = Array.CreateInstance(ft.GetElementType(), n);
                        for (int i = 0; i < n; i++) arr.SetValue(Made(c, f.Name + i, ft.GetElementType(), depth), i);
                        f.SetValue(c, arr);
                    }
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && typeof(Object).IsAssignableFrom(ft.GetGenericArguments()[0]))
                    {
                        Type et = ft.GetGenericArguments()[0];
                        var list = (IList)Activator.CreateInstance(ft);
                        for (int i = 0; i < ArrayLength(et); i++) list.Add(Made(c, f.Name + i, et, depth));
                        f.SetValue(c, list);
                    }
                    else if (typeof(Object).IsAssignableFrom(ft)) f.SetValue(c, Made(c, f.Name, ft, depth));
                }
        }

        /// <summary>Entries an array of made-up objects gets: enough for the indexes the code reads
        /// (WinBossItem.iconArr: two sprites for each of seven bosses).</summary>
        static int ArrayLength(Type element) => 14;

        static Object Made(Component owner, string name, Type t, int depth)
        {
            if (t == typeof(GameObject)) return MakeChild(owner.transform, name).gameObject;
            if (typeof(Component).IsAssignableFrom(t))
            {
                if (onSelf.Any(s => s.IsAssignableFrom(t))) return owner.go.GetComponent(t);
                if (t.IsAbstract) return null;
                var child = MakeChild(owner.transform, name).gameObject;
                if (t == typeof(Transform) || t == typeof(RectTransform)) return child.transform;
                var comp = Add(child, t, false);
                if (!IsEngineType(t)) Wire(comp, depth + 1);
                return comp;
            }
            if (t.IsAbstract) return null;
            var asset = (Object)Activator.CreateInstance(t);
            asset.name = name;
            return asset;
        }

        internal static Transform MakeChild(Transform parent, string name)
        {
            var go = new GameObject(name, parent != null && parent.go.isAsset) { madeUp = true };
            go.transform.SetParent(parent, false);
            return go.transform;
        }

        /// <summary>GameObject.Find and transform.Find: the object at the path, made when there is none.</summary>
        internal static GameObject FindOrMake(Transform from, string path)
        {
            Transform cur = from;
            foreach (var part in path.Trim('/').Split('/'))
            {
                IEnumerable<Transform> pool = cur == null
                    ? Scene().Where(o => o.transform.parent == null).Select(o => o.transform)
                    : cur.children;
                // Unity's GameObject.Find sees only active objects and gives null when nothing
                // matches; here an inactive match is taken when no active one exists, and a
                // missing step is made.
                Transform next = pool.FirstOrDefault(t => t.name == part && t.go.activeInHierarchy) ?? pool.FirstOrDefault(t => t.name == part);
                if (next == null && cur == null)
                    next = Scene().Select(o => o.transform).FirstOrDefault(t => t.name == part && from == null && path.IndexOf('/') < 0);
                cur = next ?? MakeChild(cur, part);
            }
            return cur.gameObject;
        }

        /// <summary>Instantiate: copies the hierarchy, pointing references inside it at the copies.</summary>
        internal static Object Clone(Object original, Transform parent)
        {
            GameObject src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var made = new List<GameObject>();
            GameObject copy = CopyTree(src, map, made);
            copy.name = src.name + "(Clone)";
            foreach (var g in made)
                foreach (var c in g.components)
                {
                    if (c is Transform) continue;
                    for (Type t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                        foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            if (f.DeclaringType == typeof(Component) || f.DeclaringType == typeof(MonoBehaviour)) continue;
                            object v = f.GetValue(c);
                            if (v is Object o && map.TryGetValue(o, out var n)) f.SetValue(c, n);
                            else if (v is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
                            {
                                var b = (Array)a.Clone();
                                for (int i = 0; i < b.Length; i++) if (b.GetValue(i) is Object e && map.TryGetValue(e, out var m)) b.SetValue(m, i);
                                f.SetValue(c, b);
                            }
                        }
                }
            copy.transform.SetParent(parent, false);
            if (copy.activeInHierarchy) ActiveChanged(copy, true);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<object, object> map, List<GameObject> made)
        {
            var go = new GameObject(src.name, false) { tag = src.tag, layer = src.layer, madeUp = src.madeUp };
            go.activeSelf_ = src.activeSelf_;
            map[src] = go; map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            if (src.transform is RectTransform r) { ((RectTransform)go.transform).sizeDelta = r.sizeDelta; }
            made.Add(go);
            foreach (var c in src.components)
            {
                if (c is Transform) continue;
                // Every field is copied, serialized or not, and a List field stays shared with the
                // original, since only Object fields and Object arrays are redirected below;
                // Unity's Instantiate copies serialized fields only and gives the copy its own
                // lists.
                var n = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                n.go = go;
                if (n is MonoBehaviour b) { b.awoken = b.started = b.onEnabled = false; typeof(MonoBehaviour).GetField("coroutines", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(b, new List<Coroutine>()); }
                go.components.Add(n);
                map[c] = n;
            }
            go.activeSelf_ = false;
            foreach (var ch in src.transform.children)
            {
                var cc = CopyTree(ch.gameObject, map, made);
                cc.transform.SetParent(go.transform, false);
            }
            go.activeSelf_ = src.activeSelf_;
            return go;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static MethodInfo Method(Type type, string name)
        {
            var key = (type, name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
                methods[key] = m;
            }
            return m;
        }

        /// <summary>Calls a message method (public or not, declared on the type or a base) when there is one.</summary>
        internal static object Call(MonoBehaviour b, string name, object arg)
        {
            var m = Method(b.GetType(), name);
            if (m == null) return null;
            try
            {
                return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg ?? (m.GetParameters()[0].ParameterType.IsValueType ? Activator.CreateInstance(m.GetParameters()[0].ParameterType) : null) });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner, root = routine, frame = Time.frameCount };
            c.method = routine?.GetType().Name.Split('>')[0].TrimStart('<');
            c.stack.Push(routine);
            owner.coroutines.Add(c);
            c.Step();
            return c;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float waitUntil;
        internal bool done;
        internal int frame;

        internal void Stop() { done = true; owner.coroutines.Remove(this); }

        /// <summary>Runs the routine on to its next wait.</summary>
        internal void Step()
        {
            while (!done)
            {
                if (wait is AsyncOperation op && !op.isDone) return;
                if (wait is Coroutine co && !co.done) return;
                if (wait is WaitForSeconds && Time.time < waitUntil) return;
                wait = null;
                var top = stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); Stop(); return; }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) Stop();
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { stack.Push(nested); continue; }
                if (y is WaitForSeconds w) { wait = w; waitUntil = Time.time + w.seconds; return; }
                if (y is AsyncOperation || y is Coroutine) { wait = y; return; }
                // Any other yielded value just resumes on the next frame's coroutine pass, whereas
                // Unity resumes some yield instructions at other points of the frame.
                return;
            }
        }
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public virtual bool isDone => done;
        public bool allowSceneActivation = true;
        /// <summary>
        /// Reads 0.9 from the start and 1 once done; Unity's progress climbs from 0 and stops at
        /// 0.9 only while activation waits.
        /// </summary>
        public virtual float progress => done ? 1f : 0.9f;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1;
    }
}
