// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform, RectTransform), with the members that src/ calls.
// Rules carried here:
// - `Object ==` is true against null for a destroyed object, as in Unity.
// - Scene contents are made up when the code first reads them: GameObject.Find(path) and
//   transform.Find(path) make the object (with its parents) when there is none; children read by
//   index on a made-up object (GetChild(i), childCount) are made up too, at least one.
// - GetComponent<T>() adds the component when the object lacks it: always for an engine type, and
//   for a type of the game's own only while the object carries none of the game's own behaviours;
//   GetComponentInChildren<T>() on a made-up object with no children does the same.
// - A behaviour's public or [SerializeField] fields of engine-object types that are null when it is
//   added get what the scene would have wired: a child named after the field (carrying the
//   component, for a component type; a NavMeshAgent, Rigidbody, Collider or Animator sits on the
//   object itself) or a blank asset; arrays get enough entries for the indexes the code reads.
// - Positions: a child's world position is its parent's plus its local position (parents' scale
//   and rotation are not applied); lossyScale multiplies the scales.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;
        public string name { get => _name; set => _name = value; }
        internal virtual bool Alive => !destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || !a.Alive, bn = b is null || !b.Alive;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is null ? !Alive : ReferenceEquals(this, o);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        public override string ToString() => name;

        /// <summary>Destroyed at the end of the frame, or after t seconds of game time.</summary>
        public static void Destroy(Object obj, float t = 0)
        {
            if (obj is null) return;
            Engine.DestroyLater(obj, t);
        }
        public static void DestroyImmediate(Object obj) { if (!(obj is null)) Engine.DestroyNow(obj); }
        public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Engine.Clone(original, parent);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T t = (T)Engine.Clone(original, null);
            Transform tr = t is GameObject g ? g.transform : (t as Component).transform;
            tr.position = position; tr.rotation = rotation;
            return t;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf_ = true, isAsset, madeUp, toggled;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Engine.MakingAsset) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            isAsset = asset;
            // Every object gets a RectTransform, where Unity gives a plain Transform to objects
            // outside a UI.
            transform = new RectTransform();
            transform.go = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => activeSelf_;
        public bool activeInHierarchy => activeSelf_ && Alive && (transform.parent == null ? !isAsset : transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            toggled = true;
            if (activeSelf_ == value) return;
            bool before = activeInHierarchy;
            activeSelf_ = value;
            if (before != activeInHierarchy) Engine.ActiveChanged(this, activeInHierarchy);
        }

        public static GameObject Find(string path) => Engine.FindOrMake(null, path);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type) => Engine.Add(this, type, true);

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            Component c = components.FirstOrDefault(x => type.IsInstanceOfType(x));
            if (c != null || !Alive) return c;
            // Asking for the base Collider type makes a SphereCollider when none is found, which
            // Unity does not do.
            if (type == typeof(Collider)) type = typeof(SphereCollider);
            if (type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type)) return null;
            if (Engine.IsEngineType(type) || !components.Any(x => !Engine.IsEngineType(x.GetType())))
                return AddComponent(type);
            return null;
        }
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);

        internal void SendMessage(string method)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, method, null);
        }
        internal override bool Alive => !destroyed;
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public virtual Transform transform => go.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        internal override bool Alive => !destroyed && go != null && go.Alive;
        public new string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type t) => go.GetComponent(t);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>() => transform.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => transform.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        bool enabled_ = true;
        public bool enabled
        {
            get => enabled_;
            set
            {
                if (enabled_ == value) return;
                enabled_ = value;
                if (this is MonoBehaviour m && go.activeInHierarchy) Engine.EnabledChanged(m, value);
            }
        }
        public bool isActiveAndEnabled => enabled && go.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnabled;
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(IEnumerator routine) { foreach (var c in coroutines.Where(c => c.root == routine).ToList()) c.Stop(); }
        public void StopCoroutine(Coroutine routine) { routine?.Stop(); }
        public void StopCoroutine(string method) { foreach (var c in coroutines.Where(c => c.method == method).ToList()) c.Stop(); }
        public void StopAllCoroutines() { foreach (var c in coroutines.ToList()) c.Stop(); }

        /// <summary>Invokes run on game time, as long as the behaviour is alive.</summary>
        public void Invoke(string method, float time) => Engine.invokes.Add(new Engine.PendingInvoke { target = this, method = method, at = Time.time + time });
        public void CancelInvoke(string method) => Engine.invokes.RemoveAll(i => i.target == (object)this && i.method == method);
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parent_;
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 localPosition_, localScale_ = Vector3.one;
        Quaternion localRotation_ = Quaternion.identity;

        public override Transform transform => this;
        public Transform parent { get => parent_; set => SetParent(value); }
        public Vector3 localPosition { get => localPosition_; set => localPosition_ = value; }
        public Vector3 position
        {
            get => parent_ == null ? localPosition_ : parent_.position + localPosition_;
            set => localPosition_ = parent_ == null ? value : value - parent_.position;
        }
        public Vector3 localScale { get => localScale_; set => localScale_ = value; }
        public Vector3 lossyScale => parent_ == null ? localScale_ : Vector3.Scale(parent_.lossyScale, localScale_);
        public Quaternion localRotation { get => localRotation_; set => localRotation_ = value; }
        public Quaternion rotation
        {
            // A child's world rotation is its parent's Euler angles plus its own, and the setter
            // subtracts the parent's back out, unlike Unity's quaternion composition.
            get => parent_ == null ? localRotation_ : parent_.rotation * localRotation_;
            set => localRotation_ = parent_ == null ? value : Quaternion.Euler(value.eulerAngles - parent_.rotation.eulerAngles);
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation_.eulerAngles; set => localRotation_ = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == parent_) return;
            bool before = go.activeInHierarchy;
            Vector3 world = position;
            parent_?.children.Remove(this);
            parent_ = p;
            p?.children.Add(this);
            // Only the world position is kept on reparenting; Unity's worldPositionStays also
            // keeps the world rotation and scale.
            if (worldPositionStays) position = world;
            if (before != go.activeInHierarchy) Engine.ActiveChanged(go, !before);
        }
        public int childCount
        {
            get { if (children.Count == 0 && go.madeUp) Engine.MakeChild(this, "0"); return children.Count; }
        }
        public Transform GetChild(int index)
        {
            while (go.madeUp && children.Count <= index) Engine.MakeChild(this, children.Count.ToString());
            return children[index];
        }
        public Transform Find(string path) => Engine.FindOrMake(this, path)?.transform;
        public void SetSiblingIndex(int i)
        {
            if (parent_ == null) return;
            parent_.children.Remove(this);
            parent_.children.Insert(Math.Max(0, Math.Min(i, parent_.children.Count)), this);
        }
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public void LookAt(Transform target) => LookAt(target.position);
        /// <summary>
        /// Only the heading turns toward the target, so height differences are ignored, and a
        /// target straight above or below leaves the rotation as it was; Unity's LookAt also
        /// pitches.
        /// </summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.x != 0 || d.z != 0) rotation = Quaternion.LookRotation(d);
        }
        /// <summary>
        /// The angles are added to the local Euler angles rather than applied as a local-space
        /// quaternion turn as in Unity, so the two match only for turns about y.
        /// </summary>
        public void Rotate(Vector3 euler) => localEulerAngles += euler;

        internal IEnumerable<Transform> Self(bool includeInactive)
        {
            if (!includeInactive && !go.activeSelf) yield break;
            yield return this;
            foreach (var c in children.ToList())
                foreach (var d in c.Self(includeInactive)) yield return d;
        }
        public new T GetComponentInChildren<T>()
        {
            T found = Self(false).SelectMany(t => t.go.components).OfType<T>().FirstOrDefault();
            return found != null || !go.madeUp || children.Count > 0 ? found : go.GetComponent<T>();
        }
        public new T[] GetComponentsInChildren<T>(bool includeInactive = false) => Self(includeInactive).SelectMany(t => t.go.components).OfType<T>().ToArray();
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);
        public Rect rect => new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y);
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string t) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute(float h = 8) { } }
    [AttributeUsage(AttributeTargets.Method)] public class RuntimeInitializeOnLoadMethodAttribute : Attribute { }
}
