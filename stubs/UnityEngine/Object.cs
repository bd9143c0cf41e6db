// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
// It keeps Unity's meaning, with these choices for a headless host:
// - Destroy takes effect at once (Unity waits for the end of the frame): OnDisable, then OnDestroy, run for the
//   object and its children, the object is detached from its parent, and from then on it compares equal to null.
// - Every object's transform is a RectTransform (all objects here are UI objects).
// - GameObject.placeholder (stand-in only) marks a blank object that stands for missing art (a prefab): on it,
//   Transform.Find creates the children it is asked for and GetComponent<T> adds the component it is asked for.
//   Children it creates, and clones of it, are placeholders too.
// - Messages (Awake, OnEnable, Start, Update, OnDisable, OnDestroy) are found by reflection on the concrete type, as
//   Unity finds them; an exception thrown inside one is logged to standard error and the caller goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Marks a private field that Instantiate copies (Unity copies public and [SerializeField] fields).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public class Object
    {
        string m_Name = "";
        internal bool destroyed;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static implicit operator bool(Object o) { return Alive(o); }

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = Alive(a), aliveB = Alive(b);
            if (!aliveA || !aliveB) return !aliveA && !aliveB;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override string ToString() { return name + " (" + GetType().FullName + ")"; }

        /// <summary>Destroys at once (see the top of this file).</summary>
        public static void Destroy(Object obj)
        {
            if (!Alive(obj)) return;
            GameObject go = obj as GameObject;
            Component c = obj as Component;
            if (go != null) go.DestroyTree();
            else if (c is Transform) Debug.LogError("Destroying the transform component is not allowed: " + c.name);
            else if (c != null) c.gameObject.DestroyComponent(c);
            else obj.destroyed = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return Instantiate(original, null, false); }

        public static T Instantiate<T>(T original, Transform parent) where T : Object { return Instantiate(original, parent, false); }

        /// <summary>Deep-copies a GameObject (or a component's GameObject) with its children, flags and components.
        /// The clone's name gets "(Clone)", as in Unity.</summary>
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if (source == null && original is Component) source = ((Component)(Object)original).gameObject;
            if (source == null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone = source.CloneTree(map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
            clone.name = source.name + "(Clone)";
            Transform st = source.transform, ct = clone.transform;
            if (parent == null || worldPositionStays)
            {
                if (parent != null) ct.SetParentQuiet(parent);
                ct.position = st.position;
                ct.rotation = st.rotation;
            }
            else ct.SetParentQuiet(parent);
            Messages.Refresh(clone);
            return (T)(object)map[original];
        }

        /// <summary>Copies the fields Unity would serialize; references into the copied tree point at the clones,
        /// UnityEvents start with no runtime listeners, and C# delegates are not copied.</summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = f.IsPublic ? !f.IsDefined(typeof(NonSerializedAttribute), false) : f.IsDefined(typeof(SerializeField), false);
                    if (!serialized || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
                    object v = f.GetValue(from);
                    if (v is Events.UnityEventBase) v = Activator.CreateInstance(v.GetType());
                    else if (v is Object) v = Remap((Object)v, map);
                    else if (v is Array)
                    {
                        Array a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++) if (a.GetValue(i) is Object) a.SetValue(Remap((Object)a.GetValue(i), map), i);
                        v = a;
                    }
                    else if (v is IList && v.GetType().IsGenericType)
                    {
                        IList l = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object e in (IList)v) l.Add(e is Object ? Remap((Object)e, map) : e);
                        v = l;
                    }
                    f.SetValue(to, v);
                }
            }
        }

        static object Remap(Object o, Dictionary<Object, Object> map)
        {
            Object clone;
            return map.TryGetValue(o, out clone) ? clone : o;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool m_Active = true;
        bool destroying;

        /// <summary>Stand-in only: a blank object standing for missing art (see the top of this file).</summary>
        public bool placeholder;
        public int layer;
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            Attach(new RectTransform());
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get
            {
                Transform p = transform.parent;
                return m_Active && (p == null || p.gameObject.activeInHierarchy);
            }
        }

        public void SetActive(bool value)
        {
            if (m_Active == value || destroyed) return;
            m_Active = value;
            Messages.Refresh(this);
        }

        internal void Attach(Component c)
        {
            c.m_GameObject = this;
            components.Add(c);
            if (c is MonoBehaviour) Messages.Register((MonoBehaviour)c);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType)) return transform;
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (c is MonoBehaviour) Messages.Refresh((MonoBehaviour)c);
            return c;
        }

        /// <summary>The first component of the type, or null; on a placeholder a missing one is added.</summary>
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c)) return c;
            if (placeholder && !destroyed && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
                return AddComponent(type);
            return null;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        /// <summary>Like GetComponent, but never adds one, even on a placeholder.</summary>
        public bool TryGetComponent<T>(out T component)
        {
            foreach (Component c in components)
                if (c is T) { component = (T)(object)c; return true; }
            component = default(T);
            return false;
        }

        /// <summary>This object first, then its children depth-first; inactive objects only when asked.</summary>
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        void CollectInChildren<T>(List<T> list, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) return;
            foreach (Component c in components)
                if (c is T) list.Add((T)(object)c);
            foreach (Transform child in transform.children)
                child.gameObject.CollectInChildren(list, includeInactive);
        }

        internal GameObject CloneTree(Dictionary<Object, Object> map)
        {
            var clone = new GameObject(name);
            clone.m_Active = m_Active;
            clone.placeholder = placeholder;
            clone.layer = layer;
            clone.tag = tag;
            transform.CopyTo(clone.transform);
            map[this] = clone;
            map[transform] = clone.transform;
            for (int i = 1; i < components.Count; i++)
            {
                var c = (Component)Activator.CreateInstance(components[i].GetType(), true);
                clone.Attach(c);
                map[components[i]] = c;
            }
            foreach (Transform child in transform.children)
                child.gameObject.CloneTree(map).transform.SetParentQuiet(clone.transform);
            return clone;
        }

        internal void DestroyTree()
        {
            if (destroying) return;
            destroying = true;
            var tree = new List<GameObject>();
            Collect(tree);
            foreach (GameObject go in tree)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour) Messages.Disable((MonoBehaviour)c);
            foreach (GameObject go in tree)
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour) Messages.Destroyed((MonoBehaviour)c);
            transform.SetParentQuiet(null);
            foreach (GameObject go in tree)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
        }

        void Collect(List<GameObject> tree)
        {
            tree.Add(this);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Collect(tree);
        }

        internal void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour)
            {
                Messages.Disable((MonoBehaviour)c);
                Messages.Destroyed((MonoBehaviour)c);
            }
            components.Remove(c);
            c.destroyed = true;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public Transform transform { get { return m_GameObject.transform; } }
        public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
        public string tag { get { return m_GameObject.tag; } set { m_GameObject.tag = value; } }

        public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return m_GameObject.GetComponent(type); }
        public bool TryGetComponent<T>(out T component) { return m_GameObject.TryGetComponent(out component); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_GameObject.GetComponentsInChildren<T>(includeInactive); }
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour && !destroyed) Messages.Refresh((MonoBehaviour)this);
            }
        }

        public bool isActiveAndEnabled { get { return m_Enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        // Message state, kept as Unity keeps it.
        internal bool awoken;
        internal bool onEnabled;
        internal bool started;

        /// <summary>Runs the routine to its first yield at once, then on the frame clock (EngineLoop.Tick).</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(routine, this);
            Coroutine.running.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this) routine.Stop();
        }

        public void StopAllCoroutines()
        {
            List<Coroutine> running = Coroutine.running;
            for (int i = running.Count - 1; i >= 0; i--)
                if (i < running.Count && running[i].owner == this) running[i].Stop();
        }
    }

    /// <summary>Calls the MonoBehaviour messages when Unity calls them.</summary>
    internal static class Messages
    {
        /// <summary>The live behaviours that have a Start or Update message, in the order they were added.</summary>
        internal static readonly List<MonoBehaviour> live = new List<MonoBehaviour>();
        static readonly Dictionary<Type, Dictionary<string, MethodInfo>> cache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        static MethodInfo Find(Type type, string message)
        {
            Dictionary<string, MethodInfo> byName;
            if (!cache.TryGetValue(type, out byName)) cache[type] = byName = new Dictionary<string, MethodInfo>();
            MethodInfo m;
            if (byName.TryGetValue(message, out m)) return m;
            for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return byName[message] = m;
        }

        internal static void Register(MonoBehaviour mb)
        {
            if (Find(mb.GetType(), "Start") != null || Find(mb.GetType(), "Update") != null) live.Add(mb);
        }

        internal static void Send(MonoBehaviour mb, string message)
        {
            MethodInfo m = Find(mb.GetType(), message);
            if (m == null) return;
            try { m.Invoke(mb, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        /// <summary>Brings every behaviour in the tree in line with its object's activeInHierarchy: Awake on first
        /// activation, then OnEnable; OnDisable when it goes inactive (which also stops its coroutines).</summary>
        internal static void Refresh(GameObject go)
        {
            if (go.destroyed) return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour) Refresh((MonoBehaviour)c);
            foreach (Transform child in go.transform.children.ToArray())
                Refresh(child.gameObject);
        }

        internal static void Refresh(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            bool active = mb.gameObject.activeInHierarchy;
            if (active && !mb.awoken)
            {
                mb.awoken = true;
                Send(mb, "Awake");
            }
            if (mb.destroyed) return;
            bool on = active && mb.enabled;
            if (on && !mb.onEnabled)
            {
                mb.onEnabled = true;
                Send(mb, "OnEnable");
            }
            else if (!on && mb.onEnabled) Disable(mb);
            if (!active) mb.StopAllCoroutines();
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb.onEnabled) return;
            mb.onEnabled = false;
            Send(mb, "OnDisable");
        }

        internal static void Destroyed(MonoBehaviour mb)
        {
            mb.StopAllCoroutines();
            live.Remove(mb);
            if (mb.awoken) Send(mb, "OnDestroy");
        }
    }
}
