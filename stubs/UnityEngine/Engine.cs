// Stand-in for Unity's player loop, Time, Input, coroutines, Invoke, Instantiate and SceneManager,
// and the host's entry point (Host): the part a scene file and the Unity editor would play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        internal static double _time, _fixedTime, _realtime;
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static float time { get { return (float)_time; } }
        public static float unscaledTime { get { return (float)_realtime; } }
        /// <summary>
        /// Like unscaledTime, this advances only by FrameTime on each Host.Step, not with the wall
        /// clock as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)_realtime; } }
        public static int frameCount { get { return Host.Frame; } }
    }

    public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276 }

    public static class Input
    {
        internal static readonly Dictionary<string, float> _set = new Dictionary<string, float>();
        static Dictionary<string, float> _now = new Dictionary<string, float>(), _before = new Dictionary<string, float>();

        internal static void BeginFrame() { _before = _now; _now = new Dictionary<string, float>(_set); }
        static float Now(string n) { float v; return _now.TryGetValue(n, out v) ? v : 0f; }
        static bool Down(string n) { float v; return Now(n) != 0f && (!_before.TryGetValue(n, out v) || v == 0f); }

        /// <summary>
        /// This returns the set value at once, with none of the smoothing Unity applies to keyboard
        /// axes, so GetAxis and GetAxisRaw agree.
        /// </summary>
        public static float GetAxis(string axisName) { return Now(axisName); }
        public static float GetAxisRaw(string axisName) { return Now(axisName); }
        public static bool GetButton(string buttonName) { return Now(buttonName) != 0f; }
        public static bool GetButtonDown(string buttonName) { return Down(buttonName); }
        public static bool GetKey(KeyCode key) { return Now(key.ToString()) != 0f; }
        public static bool GetKeyDown(KeyCode key) { return Down(key.ToString()); }
        public static bool anyKeyDown { get { return _now.Keys.Any(Down); } }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float _s; public WaitForSeconds(float seconds) { _s = seconds; } }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }
    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        internal float _s; internal double _until = -1;
        public WaitForSecondsRealtime(float time) { _s = time; }
        public override bool keepWaiting { get { if (_until < 0) _until = Time._realtime + _s; return Time._realtime + 1e-6 < _until; } }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> _p; public WaitUntil(Func<bool> predicate) { _p = predicate; }
        public override bool keepWaiting { get { return !_p(); } }
    }
    public sealed class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> _p; public WaitWhile(Func<bool> predicate) { _p = predicate; }
        public override bool keepWaiting { get { return _p(); } }
    }
    public class AsyncOperation : YieldInstruction
    {
        internal int _scene;
        public bool allowSceneActivation { get; set; } = true;
        public bool isDone { get; internal set; }
        /// <summary>
        /// progress reads 0.9 until the load is done, even when allowSceneActivation is true, where
        /// Unity reports rising progress.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0.9f; } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _root;
        internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal object _wait;
        internal int _frame;
        internal double _until;
        internal long _seq;
        internal bool _done;
    }

    // The host's entry point: tests and the example drive the engine through these members.
    public static class Host
    {
        public const float FrameTime = 0.02f;
        internal static bool CreatingPrefab;
        static readonly List<GameObject> _objects = new List<GameObject>();
        static long _order;
        static bool _loading;
        static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        static readonly List<(MonoBehaviour target, string method, double due)> _invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(Object obj, double due)> _destroys = new List<(Object, double)>();
        static readonly Dictionary<int, (string name, Action build)> _scenes = new Dictionary<int, (string, Action)>();
        static readonly Dictionary<(Type, string, Type), MethodInfo> _messages = new Dictionary<(Type, string, Type), MethodInfo>();
        static AsyncOperation _pendingLoad;
        static long _yields;
        internal static Scene _active;

        public static int Frame { get; private set; }
        public static IEnumerable<GameObject> Objects { get { return _objects.Where(o => !o._destroyed && !o.InPrefab).ToList(); } }

        internal static void Register(GameObject go) { go._order = _order++; _objects.Add(go); }

        // Forgets every object, timer and setting: a fresh engine.
        public static void Reset()
        {
            foreach (GameObject go in _objects) { go._destroyed = true; foreach (Component c in go._components) c._destroyed = true; }
            _objects.Clear(); _coroutines.Clear(); _invokes.Clear(); _destroys.Clear(); _scenes.Clear();
            Physics2D.ResetState();
            _pendingLoad = null; _active = new Scene(0, "");
            Frame = 0; Time._time = Time._fixedTime = Time._realtime = 0; Time.timeScale = 1f; Time.fixedDeltaTime = 0.02f;
            Time.deltaTime = 0f; Time.unscaledDeltaTime = 0f;
            Input._set.Clear(); Input.BeginFrame(); Input.BeginFrame();
            Debug.ResetState(); PlayerPrefs.ResetState(); Random.ResetState(); DG.Tweening.TweenRunner.ResetState();
        }

        // Builds objects as a scene file would: Awake/OnEnable run once everything is built.
        public static void Load(Action build)
        {
            bool was = _loading; _loading = true;
            try { build(); } finally { _loading = was; }
            if (!was) foreach (GameObject go in _objects.ToList()) if (go._transform._parent == null) Refresh(go);
        }

        // A prefab: kept out of the scene, never updated, only copied by Instantiate.
        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        public static void RegisterScene(int buildIndex, string name, Action build) { _scenes[buildIndex] = (name, build); }

        public static void SetAxis(string name, float value) { if (value == 0f) Input._set.Remove(name); else Input._set[name] = value; }
        public static void SetKey(KeyCode key, bool down) { SetAxis(key.ToString(), down ? 1f : 0f); }
        public static void ReleaseAll() { Input._set.Clear(); }

        // Sends a message (OnMouseEnter, OnBecameInvisible, ...) the way the engine would.
        public static void Send(GameObject go, string message) { foreach (MonoBehaviour mb in go._components.OfType<MonoBehaviour>().ToList()) Call(mb, message); }

        public static void Run(float seconds) { int n = (int)Math.Ceiling(seconds / FrameTime - 1e-4); for (int i = 0; i < n; i++) Step(); }

        public static void Step()
        {
            Frame++;
            Time.unscaledDeltaTime = FrameTime;
            Time._realtime += FrameTime;
            float dt = FrameTime * Time.timeScale;
            Time._time += dt;
            Input.BeginFrame();
            foreach (MonoBehaviour mb in Behaviours()) if (!mb._started && Runs(mb)) { mb._started = true; Call(mb, "Start"); }
            // Time.time already holds the end of this frame while FixedUpdate runs here, whereas
            // Unity returns fixedTime there.
            while (Time.fixedDeltaTime > 0 && Time._fixedTime + Time.fixedDeltaTime <= Time._time + 1e-6)
            {
                Time._fixedTime += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (MonoBehaviour mb in Behaviours()) if (mb._started && Runs(mb)) Call(mb, "FixedUpdate");
                Physics2D.Simulate();
                Resume(c => c._wait is WaitForFixedUpdate);
            }
            Time.deltaTime = dt;
            foreach (MonoBehaviour mb in Behaviours()) if (mb._started && Runs(mb)) Call(mb, "Update");
            foreach (var inv in _invokes.Where(i => i.due <= Time._time + 1e-6).ToList())
            {
                _invokes.Remove(inv);
                if (inv.target._destroyed) continue;
                MethodInfo m = Lookup(inv.target.GetType(), inv.method, null);
                if (m == null) Debug.Log("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
                else Call(inv.target, m, null);
            }
            Resume(Ready);
            DG.Tweening.TweenRunner.Step(dt);
            foreach (MonoBehaviour mb in Behaviours()) if (mb._started && Runs(mb)) Call(mb, "LateUpdate");
            foreach (var d in _destroys.Where(d => d.due <= Time._time + 1e-6).ToList()) { _destroys.Remove(d); DestroyNow(d.obj); }
            if (_pendingLoad != null && _pendingLoad.allowSceneActivation) { AsyncOperation op = _pendingLoad; _pendingLoad = null; LoadNow(op._scene); op.isDone = true; }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return _objects.Where(o => o.Live).SelectMany(o => o._components.OfType<MonoBehaviour>()).ToList();
        }
        static bool Runs(MonoBehaviour mb) { return !mb._destroyed && mb._enabled && mb._go.Live; }

        // Awake/OnEnable/OnDisable after anything that changes whether a behaviour is live.
        internal static void Refresh(GameObject go)
        {
            if (_loading || go._destroyed) return;
            foreach (Transform t in go._transform.Walk(true).ToList())
            {
                bool live = t._go.Live;
                foreach (Component c in t._go._components.ToList())
                {
                    if (c._destroyed) continue;
                    if (!(c is MonoBehaviour mb)) continue;
                    if (live && !mb._awoken) { mb._awoken = true; Call(mb, "Awake"); }
                    bool on = live && mb._enabled && !mb._destroyed;
                    if (on && !mb._onEnabled) { mb._onEnabled = true; Call(mb, "OnEnable"); }
                    else if (!on && mb._onEnabled) { mb._onEnabled = false; Call(mb, "OnDisable"); }
                    if (!live) foreach (Coroutine co in _coroutines.Where(co => co._owner == mb)) co._done = true;
                }
            }
            _coroutines.RemoveAll(c => c._done);
        }

        internal static MethodInfo Lookup(Type type, string name, Type arg)
        {
            var key = (type, name, arg);
            MethodInfo found;
            if (_messages.TryGetValue(key, out found)) return found;
            Type[] args = arg == null ? Type.EmptyTypes : new[] { arg };
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethod(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
                if (found != null) break;
            }
            _messages[key] = found;
            return found;
        }

        internal static void Call(MonoBehaviour mb, string message, Collider2D other = null)
        {
            MethodInfo m = Lookup(mb.GetType(), message, other == null ? null : typeof(Collider2D));
            if (m != null) Call(mb, m, other == null ? null : new object[] { other });
        }
        static void Call(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try
            {
                object r = m.Invoke(mb, args);
                if (r is IEnumerator e && mb._go.Live) StartCoroutine(mb, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner._go.Live) { Debug.Log("Coroutine couldn't be started because the game object '" + owner._go._name + "' is inactive!"); return null; }
            Coroutine c = new Coroutine { _owner = owner, _root = routine };
            c._stack.Push(routine);
            _coroutines.Add(c);
            Advance(c);
            return c;
        }
        internal static void StopCoroutine(MonoBehaviour owner, Coroutine routine) { if (routine != null) routine._done = true; }
        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine) { foreach (Coroutine c in _coroutines.Where(c => c._root == routine)) c._done = true; }
        internal static void StopAll(MonoBehaviour owner) { foreach (Coroutine c in _coroutines.Where(c => c._owner == owner)) c._done = true; }
        internal static void Invoke(MonoBehaviour target, string method, float time) { _invokes.Add((target, method, Time._time + time)); }
        internal static void CancelInvoke(MonoBehaviour target, string method) { _invokes.RemoveAll(i => i.target == target && i.method == method); }

        static bool Ready(Coroutine c)
        {
            object w = c._wait;
            if (w is WaitForFixedUpdate) return false;
            if (w is Coroutine other) return other._done;
            if (w is AsyncOperation op) return op.isDone;
            if (w is CustomYieldInstruction y) return !y.keepWaiting;
            if (w is WaitForSeconds) return Frame > c._frame && Time._time + 1e-6 >= c._until;
            // WaitForEndOfFrame, null and any other yield value all resume after the next frame's
            // Update. Unity resumes WaitForEndOfFrame at the end of the same frame, after
            // LateUpdate and rendering.
            return Frame > c._frame;
        }
        static void Resume(Func<Coroutine, bool> ready)
        {
            // Waits that fall due together resume in the order of their due time, then of their registration, as in Unity.
            foreach (Coroutine c in _coroutines.OrderBy(c => c._until).ThenBy(c => c._seq).ToList())
                if (!c._done && !c._owner._destroyed && ready(c)) Advance(c);
            _coroutines.RemoveAll(c => c._done || c._owner._destroyed);
        }
        static void Advance(Coroutine c)
        {
            while (!c._done)
            {
                IEnumerator top = c._stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); c._done = true; return; }
                if (!more)
                {
                    c._stack.Pop();
                    if (c._stack.Count == 0) { c._done = true; return; }
                    continue;
                }
                object w = top.Current;
                if (w is IEnumerator nested && !(w is CustomYieldInstruction)) { c._stack.Push(nested); continue; }
                c._wait = w; c._frame = Frame; c._seq = ++_yields; c._until = Time._time;
                if (w is WaitForSeconds s) c._until += s._s;
                if (w is CustomYieldInstruction y && !y.keepWaiting) continue;
                return;
            }
        }

        internal static void ScheduleDestroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj._destroyed) return;
            _destroys.Add((obj, Time._time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj._destroyed) return;
            if (obj is GameObject go)
            {
                List<Transform> all = go._transform.Walk(true).ToList();
                foreach (Transform t in all) foreach (Component c in t._go._components.ToList()) Ending(c);
                if (go._transform._parent != null) go._transform._parent._children.Remove(go._transform);
                foreach (Transform t in all) { t._go._destroyed = true; foreach (Component c in t._go._components) c._destroyed = true; _objects.Remove(t._go); }
            }
            else if (obj is Component c && !(c is Transform))
            {
                Ending(c);
                c._destroyed = true;
                c._go._components.Remove(c);
            }
            else obj._destroyed = true;
        }
        static void Ending(Component c)
        {
            if (c is Collider2D col) Physics2D.Removed(col);
            if (!(c is MonoBehaviour mb)) return;
            if (mb._onEnabled) { mb._onEnabled = false; Call(mb, "OnDisable"); }
            if (mb._awoken) Call(mb, "OnDestroy");
            foreach (Coroutine co in _coroutines.Where(co => co._owner == mb)) co._done = true;
            _invokes.RemoveAll(i => i.target == mb);
        }

        internal static void LoadScene(int index, AsyncOperation op)
        {
            op._scene = index;
            _pendingLoad = op;
        }
        static void LoadNow(int index)
        {
            foreach (GameObject go in _objects.Where(o => o._transform._parent == null && !o._keep && !o._prefab).ToList()) DestroyNow(go);
            (string name, Action build) scene;
            _scenes.TryGetValue(index, out scene);
            _active = new Scene(index, scene.name ?? "");
            if (scene.build != null) Load(scene.build);
        }
    }

    // Instantiate: a deep copy of the hierarchy with references inside it pointed at the copies.
    static class Cloner
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly Stubs = typeof(Cloner).Assembly;

        internal static T Instantiate<T>(T original, Transform parent, bool placed, Vector3? position, Quaternion rotation) where T : Object
        {
            original.Check();
            GameObject source = original is Component oc ? oc._go : (GameObject)(Object)original;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            bool was = Host.CreatingPrefab; Host.CreatingPrefab = false;
            GameObject copy;
            try { copy = Shell(source, map); } finally { Host.CreatingPrefab = was; }
            copy._name = source._name + "(Clone)";
            foreach (var pair in map.ToList()) if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            if (parent != null) { copy._transform._parent = parent; parent._children.Add(copy._transform); }
            if (placed) { copy._transform.position = position.Value; copy._transform.rotation = rotation; }
            else if (parent == null) { copy._transform._localPosition = source._transform.position; copy._transform._localRotation = source._transform.rotation; }
            Host.Refresh(copy);
            return (T)map[original];
        }

        static GameObject Shell(GameObject source, Dictionary<object, object> map)
        {
            GameObject go = new GameObject(source._name, false);
            map[source] = go;
            go._activeSelf = source._activeSelf; go.layer = source.layer; go.tag = source.tag;
            Transform st = source._transform;
            if (st is RectTransform) go.AddComponent<RectTransform>();
            Transform t = go._transform;
            map[st] = t;
            t._localPosition = st._localPosition; t._localRotation = st._localRotation; t._localScale = st._localScale;
            foreach (Component c in source._components.Skip(1)) if (!c._destroyed) map[c] = go.AddRaw(c.GetType());
            foreach (Transform child in st.Children)
            {
                GameObject cc = Shell(child._go, map);
                cc._transform._parent = t; t._children.Add(cc._transform);
            }
            return go;
        }

        static bool Serialized(FieldInfo f)
        {
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
            if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() != typeof(List<>)) return false;
            return f.IsPublic || f.IsDefined(typeof(SerializeField), false);
        }

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                if (t == typeof(Transform) || t == typeof(Behaviour) || t == typeof(MonoBehaviour)) continue;
                foreach (FieldInfo f in t.GetFields(All))
                    if (t.Assembly == Stubs ? !f.IsInitOnly && !f.IsStatic : Serialized(f)) yield return f;
            }
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            if (from is Behaviour b) ((Behaviour)to)._enabled = b._enabled;
            foreach (FieldInfo f in Fields(from.GetType())) f.SetValue(to, Copy(f.GetValue(from), map));
        }

        static object Copy(object v, Dictionary<object, object> map)
        {
            if (v == null || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            object m;
            if (map.TryGetValue(v, out m)) return m;
            if (v is Object) return v;
            Type type = v.GetType();
            if (type.IsValueType) return v;
            if (v is Array a)
            {
                Array na = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map), i);
                return na;
            }
            if (v is Delegate d)
            {
                Delegate[] parts = d.GetInvocationList().Select(p => p.Target is Object o && map.ContainsKey(o) ? Delegate.CreateDelegate(p.GetType(), map[o], p.Method) : p).ToArray();
                return Delegate.Combine(parts);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)v) list.Add(Copy(item, map));
                return list;
            }
            // An object of a type outside this assembly that is not [Serializable] is shared with
            // the original. Unity does not serialize such a field, so the copy's field keeps what
            // its constructor set.
            if (type.Assembly != Stubs && !type.IsSerializable) return v;
            object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            map[v] = copy;
            // Every instance field is copied here, private ones included, and an object reached
            // twice stays shared. Unity copies only the serializable fields of a plain
            // serializable class and makes a separate copy for each reference.
            for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(All)) if (!f.IsStatic) f.SetValue(copy, Copy(f.GetValue(v), map));
            return copy;
        }

        // A new component's serialized arrays, lists and strings start empty rather than null, as in the editor.
        internal static void InitSerialized(Component c)
        {
            if (c.GetType().Assembly == Stubs) return;
            foreach (FieldInfo f in Fields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        readonly int _index; readonly string _name;
        internal Scene(int index, string name) { _index = index; _name = name; }
        public int buildIndex { get { return _index; } }
        public string name { get { return _name; } }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return Host._active; }
        public static void LoadScene(int sceneBuildIndex) { Host.LoadScene(sceneBuildIndex, new AsyncOperation()); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            AsyncOperation op = new AsyncOperation();
            Host.LoadScene(sceneBuildIndex, op);
            return op;
        }
    }
}
