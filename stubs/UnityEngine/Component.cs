// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: the messages, Invoke and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        internal bool awoken;

        public GameObject gameObject
        {
            get { return go; }
            internal set { go = value; }
        }

        public Transform transform
        {
            get { return go.transform; }
        }

        public override string name
        {
            get { return go.name; }
            set { go.name = value; }
        }

        public string tag
        {
            get { return go.tag; }
            set { go.tag = value; }
        }

        public Component GetComponent(Type type)
        {
            return go.GetComponent(type);
        }

        public T GetComponent<T>()
        {
            return go.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return go.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return go.GetComponentInChildren<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return go.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return go.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return go.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return go.GetComponentInParent<T>();
        }

        internal virtual void Activated()
        {
            if (!awoken)
            {
                awoken = true;
                Messages.Send(this, "Awake");
            }
        }

        internal virtual void Deactivated()
        {
        }

        internal virtual void Destroyed()
        {
            destroyed = true;
        }

        internal override void DestroyNow()
        {
            if (destroyed)
                return;
            if (this is Transform)
                throw new InvalidOperationException("Can't destroy Transform component of " + name);
            if (go.activeInHierarchy)
                Deactivated();
            Destroyed();
            go.components.Remove(this);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool onEnableSent;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled)
                    return;
                isEnabled = value;
                if (!go.activeInHierarchy || !awoken)
                    return;
                if (value)
                    SendEnable();
                else
                    SendDisable();
            }
        }

        internal override void Activated()
        {
            base.Activated();
            if (isEnabled && !destroyed && go.activeInHierarchy)
                SendEnable();
        }

        internal override void Deactivated()
        {
            if (isEnabled)
                SendDisable();
        }

        void SendEnable()
        {
            if (onEnableSent)
                return;
            onEnableSent = true;
            Messages.Send(this, "OnEnable");
        }

        void SendDisable()
        {
            if (!onEnableSent)
                return;
            onEnableSent = false;
            Messages.Send(this, "OnDisable");
        }

        internal override void Destroyed()
        {
            if (awoken && !destroyed)
                Messages.Send(this, "OnDestroy");
            base.Destroyed();
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            Engine.CancelInvoke(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            Engine.CancelInvoke(this, methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return Engine.IsInvoking(this, methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            // An unknown name throws here; Unity logs an error instead.
            return StartCoroutine((IEnumerator)Messages.Find(GetType(), methodName).Invoke(this, null));
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(this, null);
        }

        internal override void Deactivated()
        {
            base.Deactivated();
            Engine.StopCoroutines(this, null);
        }

        internal override void Destroyed()
        {
            base.Destroyed();
            Engine.StopCoroutines(this, null);
            Engine.CancelInvoke(this, null);
        }
    }

    /// <summary>Finds a message by name on a component, private ones too, and sends it.</summary>
    public static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo> cache = new Dictionary<(Type, string), MethodInfo>();

        public static MethodInfo Find(Type type, string name)
        {
            if (cache.TryGetValue((type, name), out var m))
                return m;
            for (var t = type; t != null && m == null; t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (mi.Name == name && mi.GetParameters().Length <= 1 && (m == null || mi.GetParameters().Length == 0))
                        m = mi;
            cache[(type, name)] = m;
            return m;
        }

        public static bool Send(object target, string name, object arg = null)
        {
            var m = Find(target.GetType(), name);
            if (m == null)
                return false;
            try
            {
                var ps = m.GetParameters();
                if (ps.Length == 1 && arg is GameObject go && typeof(Component).IsAssignableFrom(ps[0].ParameterType))
                    arg = go.GetComponent(ps[0].ParameterType);
                m.Invoke(target, ps.Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }
    }
}
