// The layout loader: builds scenes and prefabs from the plain JSON layouts in Assets/ (name, active,
// tag, layer (a number or a layer's name), components with their fields, children). A field value
// "@Path/To/Object" names an object or component inside the same layout (a path from the layout's
// top object, "@" the top object itself); "asset:Path" names another asset (a prefab in Resources,
// or a blank placeholder).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Layout
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>A scene: the top object is the scene itself, its children are the scene's root objects.</summary>
        internal static void LoadScene(string file)
        {
            var json = Read(file);
            var top = new GameObject(Path.GetFileNameWithoutExtension(file), false);
            var pending = new List<(Component, JsonElement)>();
            if (json.TryGetProperty("children", out var kids))
                foreach (var k in kids.EnumerateArray())
                    Create(k, top.transform, pending);
            Fill(pending, top);
            var roots = new List<Transform>(top.transform.children);
            foreach (var r in roots)
                r.SetParentQuiet(null);
            top.DestroyNow();
            foreach (var r in roots)
                r.gameObject.Activate();
        }

        /// <summary>A prefab asset: kept out of the scene, it gets no messages until it is instantiated.</summary>
        internal static GameObject LoadPrefab(string file)
        {
            var pending = new List<(Component, JsonElement)>();
            var root = Create(Read(file), null, pending);
            Fill(pending, root);
            foreach (var t in root.GetComponentsInChildren<Transform>(true))
                Engine.Unregister(t.gameObject);
            return root;
        }

        static JsonElement Read(string file)
        {
            using var doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true });
            return doc.RootElement.Clone();
        }

        static GameObject Create(JsonElement e, Transform parent, List<(Component, JsonElement)> pending)
        {
            bool rect = false;
            if (e.TryGetProperty("components", out var comps))
                foreach (var c in comps.EnumerateArray())
                    rect |= c.GetProperty("type").GetString() == "RectTransform";
            var go = new GameObject(e.TryGetProperty("name", out var n) ? n.GetString() : "GameObject", rect);
            if (e.TryGetProperty("active", out var a))
                go.activeSelf = a.GetBoolean();
            if (e.TryGetProperty("tag", out var tag))
                go.tag = tag.GetString();
            if (e.TryGetProperty("layer", out var layer))
                go.layer = layer.ValueKind == JsonValueKind.String ? LayerMask.NameToLayer(layer.GetString()) : layer.GetInt32();
            if (parent != null)
                go.transform.SetParentQuiet(parent);
            if (e.TryGetProperty("components", out comps))
                foreach (var c in comps.EnumerateArray())
                {
                    var comp = go.AddComponentQuiet(FindType(c.GetProperty("type").GetString()));
                    if (c.TryGetProperty("fields", out var fields))
                        pending.Add((comp, fields));
                }
            if (e.TryGetProperty("children", out var kids))
                foreach (var k in kids.EnumerateArray())
                    Create(k, go.transform, pending);
            return go;
        }

        /// <summary>A component type by its full name or, failing that, its short name.</summary>
        public static Type FindType(string name)
        {
            if (types.TryGetValue(name, out var t))
                return t;
            if (types.Count == 0)
                LoadAssemblies();
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
                foreach (var type in SafeTypes(asm))
                    if (typeof(Component).IsAssignableFrom(type) && (type.FullName == name || t == null && type.Name == name))
                        t = type;
            if (t == null)
                throw new ArgumentException("No component type named " + name);
            return types[name] = t;
        }

        /// <summary>The program's own assemblies beside it, which .NET would load only when first used.</summary>
        static void LoadAssemblies()
        {
            foreach (var dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                try
                {
                    Assembly.Load(AssemblyName.GetAssemblyName(dll));
                }
                catch (BadImageFormatException)
                {
                }
        }

        static Type[] SafeTypes(Assembly asm)
        {
            try
            {
                return asm.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return Array.FindAll(e.Types, x => x != null);
            }
        }

        static void Fill(List<(Component, JsonElement)> pending, GameObject top)
        {
            foreach (var (comp, fields) in pending)
                foreach (var p in fields.EnumerateObject())
                    SetMember(comp, p.Name, p.Value, top);
        }

        static void SetMember(object target, string name, JsonElement value, GameObject top)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(name, all | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    f.SetValue(target, Convert(value, f.FieldType, top));
                    return;
                }
                var p = t.GetProperty(name, all | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(target, Convert(value, p.PropertyType, top));
                    return;
                }
            }
            throw new ArgumentException(target.GetType().Name + " has no field " + name);
        }

        static object Convert(JsonElement v, Type type, GameObject top)
        {
            if (v.ValueKind == JsonValueKind.Null)
                return null;
            if (type == typeof(string))
                return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (type.IsEnum)
                return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString()) : Enum.ToObject(type, v.GetInt32());
            if (type.IsPrimitive)
                return System.Convert.ChangeType(v.ValueKind == JsonValueKind.True ? true : v.ValueKind == JsonValueKind.False ? false : v.GetDouble(), type);
            if (typeof(Object).IsAssignableFrom(type))
                return Reference(v.GetString(), type, top);
            if (typeof(Events.UnityEventBase).IsAssignableFrom(type))
            {
                // Persistent calls: "@Path>Method" sends Method to a component at Path;
                // "@Path>Method>@ArgPath" passes the object at ArgPath (or its component) as the argument,
                // "@Path>Method>true" (or false) that bool, "@Path>Method>2" that int.
                var ev = (Events.UnityEventBase)Activator.CreateInstance(type, true);
                foreach (var x in v.EnumerateArray())
                {
                    var parts = x.GetString().Split('>');
                    ev.calls.Add(new Events.PersistentCall
                    {
                        target = (GameObject)Reference(parts[0], typeof(GameObject), top),
                        method = parts[1],
                        argument = parts.Length < 3 ? null : bool.TryParse(parts[2], out bool on) ? on : int.TryParse(parts[2], out int n) ? n : Reference(parts[2], typeof(GameObject), top)
                    });
                }
                return ev;
            }
            if (type == typeof(Vector2) || type == typeof(Vector3) || type == typeof(Color) || type == typeof(Quaternion))
            {
                var n = new float[4];
                int i = 0;
                foreach (var x in v.EnumerateArray())
                    n[i++] = x.GetSingle();
                if (type == typeof(Vector2))
                    return new Vector2(n[0], n[1]);
                if (type == typeof(Vector3))
                    return new Vector3(n[0], n[1], n[2]);
                if (type == typeof(Quaternion))
                    return Quaternion.Euler(n[0], n[1], n[2]);
                return new Color(n[0], n[1], n[2], i > 3 ? n[3] : 1f);
            }
            if (type.IsArray || type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var et = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
                var items = new List<object>();
                foreach (var x in v.EnumerateArray())
                    items.Add(Convert(x, et, top));
                if (type.IsArray)
                {
                    var arr = Array.CreateInstance(et, items.Count);
                    for (int i = 0; i < items.Count; i++)
                        arr.SetValue(items[i], i);
                    return arr;
                }
                var list = (IList)Activator.CreateInstance(type);
                foreach (var x in items)
                    list.Add(x);
                return list;
            }
            var obj = Activator.CreateInstance(type, true);
            foreach (var p in v.EnumerateObject())
                SetMember(obj, p.Name, p.Value, top);
            return obj;
        }

        static Object Reference(string s, Type type, GameObject top)
        {
            if (s.StartsWith("asset:"))
                return Resources.Load(s.Substring(6), type);
            if (!s.StartsWith("@"))
                throw new ArgumentException("A reference starts with @ or asset: " + s);
            var path = s.Substring(1).Trim('/');
            var t = path.Length == 0 ? top.transform : top.transform.Find(path);
            if (t == null)
                throw new ArgumentException("No object at " + s);
            if (type == typeof(GameObject))
                return t.gameObject;
            var c = t.gameObject.GetComponent(type);
            if (c == null)
                throw new ArgumentException("No " + type.Name + " on " + s);
            return c;
        }
    }
}
