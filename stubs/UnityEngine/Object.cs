// Stand-in for UnityEngine.Object: names, Unity-style null, Instantiate, Destroy, DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        readonly int id = ++nextId;
        internal bool destroyed;
        string objName = "";

        public virtual string name
        {
            get { return objName; }
            set { objName = value; }
        }

        public int GetInstanceID()
        {
            return id;
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn)
                return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return id;
        }

        public override string ToString()
        {
            return name + " (" + GetType().Name + ")";
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Clone(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Clone(original, parent);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var copy = Clone(original, null);
            var t = copy is GameObject go ? go.transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        static Object Clone(Object original, Transform parent)
        {
            if (IsNull(original))
                throw new ArgumentException("The Object you want to instantiate is null.");
            var source = original is Component c ? c.gameObject : (GameObject)original;
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(source, map);
            foreach (var pair in map)
                if (pair.Key is Component from)
                    CopyFields(from, (Component)pair.Value, map);
            copy.name = source.name + "(Clone)";
            copy.transform.SetParent(parent, false);
            copy.Activate();
            return original is Component ? map[original] : copy;
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, source.transform is RectTransform);
            go.activeSelf = source.activeSelf;
            go.tag = source.tag;
            go.layer = source.layer;
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var comp in source.components)
                if (!(comp is Transform))
                    map[comp] = go.AddComponentQuiet(comp.GetType());
            foreach (var child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(go.transform, false);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (var f in Serialization.Fields(from.GetType()))
                f.SetValue(to, CopyValue(f.GetValue(from), f.FieldType, map));
        }

        static object CopyValue(object value, Type type, Dictionary<Object, Object> map)
        {
            if (value == null || value.GetType().IsPrimitive || type.IsEnum || value is string)
                return value;
            if (value is Object o)
                return map.TryGetValue(o, out var m) ? m : o;
            if (value is Array arr)
            {
                var a = Array.CreateInstance(type.GetElementType(), arr.Length);
                for (int i = 0; i < arr.Length; i++)
                    a.SetValue(CopyValue(arr.GetValue(i), type.GetElementType(), map), i);
                return a;
            }
            if (value is IList list && type.IsGenericType)
            {
                var l = (IList)Activator.CreateInstance(type);
                var et = type.GetGenericArguments()[0];
                foreach (var e in list)
                    l.Add(CopyValue(e, et, map));
                return l;
            }
            if (type.IsValueType)
                return value;
            var copy = Activator.CreateInstance(value.GetType(), true);
            foreach (var f in Serialization.Fields(value.GetType()))
                f.SetValue(copy, CopyValue(f.GetValue(value), f.FieldType, map));
            return copy;
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        public static void Destroy(Object obj, float t)
        {
            if (!IsNull(obj))
                Engine.QueueDestroy(obj, t);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (!IsNull(obj))
                obj.DestroyNow();
        }

        internal virtual void DestroyNow()
        {
            destroyed = true;
        }

        /// <summary>The first active object, or component on one, of that type.</summary>
        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (var go in Engine.AllObjects())
                if (go.activeInHierarchy && go.GetComponent(typeof(T)) is T found)
                    return found;
            return null;
        }

        /// <summary>Every active object, or component on one, of that type.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (var go in Engine.AllObjects())
                if (go.activeInHierarchy)
                    found.AddRange(go.GetComponents<T>());
            return found.ToArray();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target is Component c ? c.gameObject : target as GameObject;
            if (go)
                go.transform.root.gameObject.persistent = true;
        }

    }

    /// <summary>Which fields Unity would serialize: public or [SerializeField], not [NonSerialized].</summary>
    static class Serialization
    {
        static readonly Dictionary<Type, List<FieldInfo>> cache = new Dictionary<Type, List<FieldInfo>>();

        public static List<FieldInfo> Fields(Type type)
        {
            if (cache.TryGetValue(type, out var list))
                return list;
            list = new List<FieldInfo>();
            for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType))
                        continue;
                    bool engineType = t.Assembly == typeof(Object).Assembly;
                    if (f.IsPublic || engineType || f.IsDefined(typeof(SerializeField), true))
                        if (Serializable(f.FieldType))
                            list.Add(f);
                }
            cache[type] = list;
            return list;
        }

        static bool Serializable(Type t)
        {
            // Arrays and lists of arrays or lists pass by their element type here, while Unity
            // does not serialize such nested collections.
            if (t.IsArray)
                return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                return Serializable(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsValueType && t.Assembly == typeof(Object).Assembly) || t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType;
        }
    }
}
