// Stand-in for UnityEngine.GameObject: components, activation, tags, lookups and SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool persistent;
        bool selfActive = true;
        public int layer;
        /// <summary>
        /// Any string is taken here; Unity throws when a tag is not defined in the tag list.
        /// </summary>
        public string tag = "Untagged";

        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
            Activate();
        }

        internal GameObject(string name, bool rect)
        {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.Register(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return selfActive; }
            internal set { selfActive = value; }
        }

        public bool activeInHierarchy
        {
            get { return !destroyed && selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (value == selfActive)
                return;
            if (!value)
            {
                bool was = activeInHierarchy;
                selfActive = false;
                if (was)
                    Deactivated();
            }
            else
            {
                selfActive = true;
                Activate();
            }
        }

        /// <summary>Awake and OnEnable for every component that has just become active, parents first.</summary>
        internal void Activate()
        {
            if (!activeInHierarchy)
                return;
            foreach (var c in components.ToArray())
                c.Activated();
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.selfActive)
                    child.gameObject.Activate();
        }

        void Deactivated()
        {
            foreach (var c in components.ToArray())
                c.Deactivated();
            foreach (var child in transform.children.ToArray())
                if (child.gameObject.selfActive)
                    child.gameObject.Deactivated();
        }

        internal Component AddComponentQuiet(Type type)
        {
            if (type == typeof(RectTransform) || type == typeof(Transform))
                return transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component AddComponent(Type type)
        {
            var c = AddComponentQuiet(type);
            if (activeInHierarchy)
                c.Activated();
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (var c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed)
                    return c;
            return null;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (var c in components)
                if (c is T t && !c.destroyed)
                    list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentInChildren<T>(false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            var all = GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            Collect(this, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> list)
        {
            if (!includeInactive && !go.activeInHierarchy)
                return;
            list.AddRange(go.GetComponents<T>());
            foreach (var child in go.transform.children)
                Collect(child.gameObject, includeInactive, list);
        }

        public T GetComponentInParent<T>()
        {
            // Inactive objects are searched too; Unity's default skips them.
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.GetComponent<T>();
                if (c != null && !c.Equals(null))
                    return c;
            }
            return default(T);
        }

        /// <summary>An active object by name, or by a path from a root object ("Canvas/Panel").</summary>
        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var path = name.TrimStart('/');
                // A lone root such as "/Canvas" has no second slash, so Substring throws here once
                // any root exists; Unity returns that root.
                int cut = path.IndexOf('/');
                foreach (var root in Engine.Roots())
                    if (root.name == path.Substring(0, cut) && root.activeInHierarchy)
                    {
                        var t = root.transform.Find(path.Substring(cut + 1));
                        if (t != null && t.gameObject.activeInHierarchy)
                            return t.gameObject;
                    }
                return null;
            }
            foreach (var go in Engine.AllObjects())
                if (go.name == name && go.activeInHierarchy)
                    return go;
            return null;
        }

        /// <summary>Calls the method by name on every script of the active object; an error is logged when none has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy)
                return;
            bool received = false;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour && !c.destroyed && Messages.Send(c, methodName, value))
                    received = true;
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject FindWithTag(string tag)
        {
            foreach (var go in Engine.AllObjects())
                if (go.tag == tag && go.activeInHierarchy)
                    return go;
            return null;
        }

        internal override void DestroyNow()
        {
            if (destroyed)
                return;
            if (activeInHierarchy)
                Deactivated();
            DestroyTree();
            transform.SetParent(null, false);
            Engine.Unregister(this);
        }

        void DestroyTree()
        {
            foreach (var child in transform.children.ToArray())
                child.gameObject.DestroyTree();
            foreach (var c in components.ToArray())
                c.Destroyed();
            destroyed = true;
        }
    }
}
