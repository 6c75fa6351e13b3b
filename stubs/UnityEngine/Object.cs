// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour, Transform, RectTransform.
// Plain: no rendering. Lifecycle and the frame loop live in Engine.cs (Host).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model without rendering. Each new GameObject registers with Host and
    /// starts with a Transform as its first component. Object's == and bool conversion treat a
    /// destroyed object as null, and most accessors throw MissingReferenceException once it is
    /// destroyed. Transforms keep parent and child lists and work out world position and rotation
    /// by chaining local values up the parent chain.
    /// </summary>
    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Object
    {
        internal string _name = "";
        internal bool _destroyed;

        public string name { get { Check(); return this is Component c ? c._go._name : _name; } set { Check(); if (this is Component c) c._go._name = value; else _name = value; } }

        internal void Check()
        {
            if (_destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
        }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o._destroyed; }
        public static bool operator ==(Object x, Object y)
        {
            bool xn = IsNull(x), yn = IsNull(y);
            if (xn || yn) return xn && yn;
            return ReferenceEquals(x, y);
        }
        public static bool operator !=(Object x, Object y) { return !(x == y); }
        public static implicit operator bool(Object exists) { return !IsNull(exists); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
        /// <summary>
        /// Uses the object's own _name, which the name setter never writes for a Component. A
        /// component therefore prints as just its type in parentheses, whereas Unity prints the
        /// GameObject's name first.
        /// </summary>
        public override string ToString() { return _name + " (" + GetType().FullName + ")"; }

        public static void Destroy(Object obj) { Host.ScheduleDestroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { Host.ScheduleDestroy(obj, t); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target is Component c ? c._go : target as GameObject;
            if (go != null) go.transform.root.gameObject._keep = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return Cloner.Instantiate(original, null, false, null, default(Quaternion)); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Cloner.Instantiate(original, parent, false, null, default(Quaternion)); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return Cloner.Instantiate(original, null, true, position, rotation); }
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return Cloner.Instantiate(original, parent, true, position, rotation); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal Transform _transform;
        internal bool _activeSelf = true;
        internal bool _prefab;
        internal bool _keep;
        internal long _order;
        int _layer;
        string _tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Host.CreatingPrefab) { }
        internal GameObject(string name, bool prefab)
        {
            _name = name;
            _prefab = prefab;
            _transform = new Transform();
            _transform._go = this;
            _components.Add(_transform);
            Host.Register(this);
        }

        public GameObject gameObject { get { Check(); return this; } }
        public Transform transform { get { Check(); return _transform; } }
        /// <summary>
        /// Takes any int, unlike Unity, which rejects a layer outside 0 to 31 with an error.
        /// </summary>
        public int layer { get { Check(); return _layer; } set { Check(); _layer = value; } }
        /// <summary>
        /// Accepts any string, unlike Unity, which throws for a tag that is not defined in the
        /// project's tag list.
        /// </summary>
        public string tag { get { Check(); return _tag; } set { Check(); _tag = value; } }
        public bool activeSelf { get { Check(); return _activeSelf; } }
        public bool activeInHierarchy { get { Check(); return Live; } }
        public bool CompareTag(string tag) { Check(); return _tag == tag; }

        internal bool InPrefab { get { return _transform.Root._go._prefab; } }
        internal bool Live
        {
            get
            {
                if (_destroyed) return false;
                for (Transform t = _transform; t != null; t = t._parent)
                    if (!t._go._activeSelf || t._go._prefab) return false;
                return true;
            }
        }

        public void SetActive(bool value)
        {
            Check();
            if (_activeSelf == value) return;
            _activeSelf = value;
            Host.Refresh(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            Check();
            if (type == typeof(Transform)) return _transform;
            if (type == typeof(RectTransform) && !(_transform is RectTransform))
            {
                RectTransform rt = new RectTransform();
                rt._go = this;
                _transform.MoveTo(rt);
                _components[0] = rt;
                _transform = rt;
                return rt;
            }
            Component c = AddRaw(type);
            Cloner.InitSerialized(c);
            Host.Refresh(this);
            return c;
        }
        internal Component AddRaw(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type, true);
            c._go = this;
            _components.Add(c);
            return c;
        }

        public T GetComponent<T>() { Check(); return (T)(object)Find(typeof(T)); }
        public Component GetComponent(Type type) { Check(); return Find(type); }
        internal Component Find(Type type)
        {
            foreach (Component c in _components) if (!c._destroyed && type.IsInstanceOfType(c)) return c;
            return null;
        }
        public T[] GetComponents<T>() { Check(); return _components.Where(c => !c._destroyed && c is T).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return _transform.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return _transform.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return _transform.GetComponentInParent<T>(); }

        public static GameObject Find(string name)
        {
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject go in Host.Objects)
            {
                if (go._name != parts[0] || !go.Live) continue;
                if (name.StartsWith("/") && go._transform._parent != null) continue;
                Transform t = go._transform;
                for (int i = 1; i < parts.Length && t != null; i++)
                    t = t.Children.FirstOrDefault(ch => ch._go._name == parts[i] && ch._go.Live);
                if (t != null) return t._go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject _go;

        public GameObject gameObject { get { Check(); return _go; } }
        public Transform transform { get { Check(); return _go._transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>()
        {
            foreach (Transform t in transform.Walk(false)) { Component c = t._go.Find(typeof(T)); if (c != null) return (T)(object)c; }
            return default(T);
        }
        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            foreach (Transform t in transform.Walk(false))
                foreach (Component c in t._go._components) if (!c._destroyed && c is T tc) found.Add(tc);
            return found.ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t._parent) { Component c = t._go.Find(typeof(T)); if (c != null) return (T)(object)c; }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        internal bool _enabled = true;
        public virtual bool enabled
        {
            get { Check(); return _enabled; }
            set { Check(); if (_enabled == value) return; _enabled = value; Host.Refresh(_go); }
        }
        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool _awoken, _started, _onEnabled;

        public static void print(object message) { Debug.Log(message); }
        public Coroutine StartCoroutine(IEnumerator routine) { Check(); return Host.StartCoroutine(this, routine); }
        public void StopCoroutine(Coroutine routine) { Host.StopCoroutine(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Host.StopCoroutine(this, routine); }
        public void StopAllCoroutines() { Host.StopAll(this); }
        public void Invoke(string methodName, float time) { Check(); Host.Invoke(this, methodName, time); }
        public void CancelInvoke(string methodName) { Host.CancelInvoke(this, methodName); }
    }

    public enum Space { World = 0, Self = 1 }

    public class Transform : Component, IEnumerable
    {
        internal Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        internal Vector3 _localPosition;
        internal Quaternion _localRotation = Quaternion.identity;
        internal Vector3 _localScale = new Vector3(1f, 1f, 1f);

        internal IEnumerable<Transform> Children { get { return _children.Where(c => !c._destroyed); } }
        internal Transform Root { get { Transform t = this; while (t._parent != null) t = t._parent; return t; } }
        internal IEnumerable<Transform> Walk(bool includeInactive)
        {
            if (!includeInactive && !_go.Live) yield break;
            yield return this;
            foreach (Transform c in Children.ToList())
                foreach (Transform d in c.Walk(includeInactive)) yield return d;
        }
        internal void MoveTo(Transform other)
        {
            other._parent = _parent; other._localPosition = _localPosition; other._localRotation = _localRotation; other._localScale = _localScale;
            other._children.AddRange(_children);
            foreach (Transform c in _children) c._parent = other;
            if (_parent != null) _parent._children[_parent._children.IndexOf(this)] = other;
        }

        public Transform parent { get { Check(); return _parent; } set { SetParent(value); } }
        public Transform root { get { Check(); return Root; } }
        public int childCount { get { Check(); return Children.Count(); } }
        public Transform GetChild(int index) { Check(); return Children.ElementAt(index); }
        public IEnumerator GetEnumerator() { Check(); return Children.ToList().GetEnumerator(); }
        public int GetSiblingIndex() { Check(); return _parent == null ? 0 : _parent.Children.ToList().IndexOf(this); }
        public void SetSiblingIndex(int index)
        {
            Check();
            if (_parent == null) return;
            _parent._children.Remove(this);
            _parent._children.Insert(Math.Max(0, Math.Min(index, _parent._children.Count)), this);
        }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void SetParent(Transform p) { SetParent(p, true); }
        /// <summary>
        /// There is no cycle check here. Unity refuses with an error to parent a Transform under
        /// itself or one of its descendants, but this stub links it anyway.
        /// </summary>
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Check();
            Vector3 pos = position; Quaternion rot = rotation; Vector3 scale = lossyScale;
            if (_parent != null) _parent._children.Remove(this);
            _parent = p;
            if (p != null) p._children.Add(this);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                Vector3 ps = p == null ? new Vector3(1f, 1f, 1f) : p.lossyScale;
                _localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Host.Refresh(_go);
        }
        public Transform Find(string n)
        {
            Check();
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                t = t.Children.FirstOrDefault(c => c._go._name == part);
                if (t == null) return null;
            }
            return t;
        }

        static float Div(float a, float b) { return b == 0f ? 0f : a / b; }
        static Vector3 Mul(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }

        public Vector3 localPosition { get { Check(); return _localPosition; } set { Check(); _localPosition = value; } }
        public Quaternion localRotation { get { Check(); return _localRotation; } set { Check(); _localRotation = value; } }
        public Vector3 localScale { get { Check(); return _localScale; } set { Check(); _localScale = value; } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        /// <summary>
        /// Multiplies local scales componentwise and ignores rotation. Unity derives lossyScale
        /// from the world matrix, so the two differ under a rotated parent with non-uniform scale.
        /// </summary>
        public Vector3 lossyScale { get { Check(); return _parent == null ? _localScale : Mul(_parent.lossyScale, _localScale); } }

        public Vector3 TransformPoint(Vector3 p)
        {
            Check();
            Vector3 local = _localPosition + _localRotation * Mul(_localScale, p);
            return _parent == null ? local : _parent.TransformPoint(local);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Check();
            Vector3 inParent = _parent == null ? p : _parent.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(_localRotation) * (inParent - _localPosition);
            return new Vector3(Div(v.x, _localScale.x), Div(v.y, _localScale.y), Div(v.z, _localScale.z));
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }

        public Vector3 position
        {
            get { Check(); return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
            set { Check(); _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { Check(); return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { Check(); _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = FromTo(Vector3.up, value); } }
        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = FromTo(Vector3.right, value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }

        // Turns `from` onto `to`; opposite vectors turn about the z axis, so a 2D sprite stays in its plane.
        static Quaternion FromTo(Vector3 from, Vector3 to)
        {
            if (to.sqrMagnitude < 1e-12f) return Quaternion.identity;
            Vector3 axis = Vector3.Cross(from, to);
            float angle = Vector3.Angle(from, to);
            if (axis.sqrMagnitude < 1e-12f) return angle < 90f ? Quaternion.identity : Quaternion.AngleAxis(180f, Vector3.forward);
            return Quaternion.AngleAxis(angle, axis.normalized);
        }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo)
        {
            position += relativeTo == Space.Self ? rotation * translation : translation;
        }
        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            Quaternion q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = localRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
    }

    public sealed class RectTransform : Transform
    {
        /// <summary>
        /// sizeDelta and pivot are plain fields that no code here reads, whereas in Unity they size
        /// and place the rectangle.
        /// </summary>
        public Vector2 sizeDelta = new Vector2(100f, 100f);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// Maps straight onto localPosition x and y with no anchors. Unity measures
        /// anchoredPosition from the anchor reference point.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
