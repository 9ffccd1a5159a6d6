// A stand-in for the Unity engine's object model (objects, components, behaviours), so the game's
// scripts run here. It is not the engine: only what the scripts call, written from their callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.All)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        /// <summary>A destroyed object equals null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static void Destroy(Object o)
        {
            // Only GameObjects are queued here, and a Component passed in is ignored. Unity
            // instead removes that component at the end of the frame.
            if (o is GameObject go) Engine.pendingDestroy.Add(go);
        }

        public static void DestroyImmediate(Object o)
        {
            // Components are ignored here as well, whereas Unity's DestroyImmediate removes a
            // component at once.
            if (o is GameObject go) go.DestroyNow();
        }

        public static void DontDestroyOnLoad(Object o)
        {
            if (o is GameObject go) go.keepOnLoad = true;
        }

        /// <summary>
        /// Copies a GameObject with its children and components. Public and [SerializeField] fields are
        /// copied; references into the copied tree point at the copies. The copy is a root named
        /// "NAME(Clone)" and, when active, is woken before this returns.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, null, map);
            copy.name = original.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    Serializer.Copy(from, (Component)pair.Value, map);
            copy.Wake();
            return copy;
        }

        static GameObject CloneTree(GameObject original, GameObject parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name);
            copy.activeSelf = original.activeSelf;
            map[original] = copy;
            map[original.transform] = copy.transform;
            if (parent != null) copy.transform.SetParent(parent.transform, false);
            foreach (Component c in original.components.Skip(1))
                map[c] = copy.AddComponentSilently(c.GetType());
            foreach (Transform child in original.transform.children.ToArray())
                CloneTree(child.gameObject, copy, map);
            return copy;
        }
    }

    /// <summary>What the engine's serializer does to a component's fields.</summary>
    static class Serializer
    {
        static IEnumerable<FieldInfo> Fields(Type t)
        {
            for (; t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField))))
                        yield return f;
        }

        /// <summary>Null public lists, arrays and strings become empty ones.</summary>
        public static void FillEmpty(Component c)
        {
            foreach (var f in Fields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                Type t = f.FieldType;
                if (t == typeof(string)) f.SetValue(c, "");
                else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        public static void Copy(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (var f in Fields(from.GetType()))
                f.SetValue(to, Remap(f.GetValue(from), map));
            if (from is Behaviour b) ((Behaviour)to).enabledField = b.enabledField;
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            switch (v)
            {
                case Object o:
                    return map.TryGetValue(o, out Object copy) ? copy : o;
                case Array a:
                    var array = (Array)a.Clone();
                    for (int i = 0; i < a.Length; i++) array.SetValue(Remap(a.GetValue(i), map), i);
                    return array;
                case IList list:
                    var newList = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var item in list) newList.Add(Remap(item, map));
                    return newList;
                case UnityEvent e:
                    var newEvent = new UnityEvent();
                    // Listeners added with AddListener are copied here and retargeted onto the
                    // copy. Unity's Instantiate copies only persistent listeners, not ones added
                    // at run time.
                    foreach (UnityAction call in e.calls)
                        newEvent.AddListener(call.Target is Object t && map.TryGetValue(t, out Object target)
                            ? (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, call.Method)
                            : call);
                    return newEvent;
                default:
                    return v;
            }
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keepOnLoad;
        string objectName;

        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name)
        {
            objectName = name;
            // Every GameObject here starts with a RectTransform as its first component. In Unity,
            // a plain new GameObject gets a Transform instead.
            var t = new RectTransform();
            t.owner = this;
            components.Add(t);
            Engine.objects.Add(this);
        }

        public override string name { get => objectName; set => objectName = value; }
        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component
        {
            var c = (T)AddComponentSilently(typeof(T));
            Serializer.FillEmpty(c);
            if (activeInHierarchy && !Engine.loading) c.Wake();
            return c;
        }

        internal Component AddComponentSilently(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.owner = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            ActiveChanged(was);
        }

        internal void ActiveChanged(bool was)
        {
            if (!was && activeInHierarchy) Wake();
            else if (was && !activeInHierarchy) Sleep();
        }

        /// <summary>Awake once, then OnEnable where enabled, for this object and its children.</summary>
        internal void Wake()
        {
            WakeSelf();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Wake();
        }

        internal void WakeSelf()
        {
            if (!activeInHierarchy || Engine.loading) return;
            foreach (Component c in components.ToArray())
                if (!c.destroyed && activeInHierarchy) c.Wake();
        }

        void Sleep()
        {
            foreach (Component c in components.ToArray())
                (c as Behaviour)?.Refresh();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Sleep();
        }

        internal void DestroyNow()
        {
            if (destroyed) return;
            if (activeInHierarchy)
            {
                activeSelf = false;
                Sleep();
            }
            transform.SetParent(null, false);
            MarkDestroyed();
        }

        void MarkDestroyed()
        {
            destroyed = true;
            Engine.objects.Remove(this);
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform.children.ToArray()) child.gameObject.MarkDestroyed();
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public override string name { get => owner.name; set => owner.name = value; }

        public T GetComponent<T>() => owner.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        internal virtual void Wake() { }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        /// <summary>
        /// World position here is just the local position, with no parent offset or scale applied,
        /// unlike Unity.
        /// </summary>
        public Vector3 position => localPosition;

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public void SetParent(Transform newParent) => SetParent(newParent, true);

        /// <summary>
        /// worldPositionStays does nothing in this stub, so positions are never adjusted on
        /// reparenting. Unity keeps the world position by changing the local one.
        /// </summary>
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            bool was = gameObject.activeInHierarchy;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            gameObject.ActiveChanged(was);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 offsetMin;
        public Vector2 offsetMax;
    }

    public class Behaviour : Component
    {
        internal bool enabledField = true;
        internal bool awoken;
        bool live;

        public bool enabled
        {
            get => enabledField;
            set { enabledField = value; Refresh(); }
        }

        internal override void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Engine.Send(this, "Awake");
            }
            Refresh();
        }

        /// <summary>OnEnable or OnDisable when the behaviour starts or stops being live.</summary>
        internal void Refresh()
        {
            bool should = enabledField && awoken && !destroyed && gameObject.activeInHierarchy;
            if (should == live) return;
            live = should;
            Engine.Send(this, should ? "OnEnable" : "OnDisable");
        }

        internal bool Live => live && !destroyed && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs the coroutine to its first yield now; the frame loop resumes it.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.StartCoroutine(this, routine);
        }
    }
}
