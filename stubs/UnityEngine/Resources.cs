// Stand-in for UnityEngine.Resources, SceneManager and AsyncOperation: layouts read from Assets/
// (Resources/<path>.json, Scenes/<name>.json); every other asset is a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        internal static void Clear()
        {
            cache.Clear();
        }

        public static Object Load(string path)
        {
            // Untyped Load looks only for a prefab in this stub. Unity's untyped Load returns an
            // asset of any type found at the path.
            return Load(path, typeof(GameObject));
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        internal static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            if (cache.TryGetValue(key, out var found) && found)
                return found;
            Object obj;
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var file = Path.Combine(Engine.AssetsPath, "Resources", path + ".json");
                if (!File.Exists(file))
                    return null;
                var prefab = Layout.LoadPrefab(file);
                obj = type == typeof(GameObject) ? prefab : prefab.GetComponent(type);
            }
            else
            {
                // Any type other than GameObject or a component gets a named placeholder here,
                // never null, even where no such asset exists. Unity's Resources.Load returns null
                // for a missing asset.
                obj = Placeholder(type, path);
            }
            cache[key] = obj;
            return obj;
        }

        /// <summary>A blank stand-in for a piece of art or sound, named after its path.</summary>
        internal static Object Placeholder(Type type, string path)
        {
            var obj = (Object)Activator.CreateInstance(type, true);
            obj.name = Path.GetFileName(path);
            return obj;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool done;
        public bool allowSceneActivation = true;

        public bool isDone
        {
            get { return done; }
        }

        public float progress
        {
            get { return done ? 1f : allowSceneActivation ? 0.5f : 0.9f; }
        }

        internal override bool Ready()
        {
            return done;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static string active = "";
        static readonly List<(string name, AsyncOperation op)> loading = new List<(string, AsyncOperation)>();

        public static Scene GetActiveScene()
        {
            return new Scene { name = active };
        }

        public static void LoadScene(string name)
        {
            Engine.QueueScene(name);
        }

        /// <summary>An additive load builds the scene beside the loaded ones, at the next frame.</summary>
        public static void LoadScene(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                LoadScene(name);
            else
                Engine.QueueScene("+" + name);
        }

        /// <summary>Loads in the next frame, once allowSceneActivation is true.</summary>
        public static AsyncOperation LoadSceneAsync(string name)
        {
            var op = new AsyncOperation();
            loading.Add((name, op));
            return op;
        }

        internal static void Clear()
        {
            loading.Clear();
        }

        internal static void Poll()
        {
            foreach (var l in loading.ToArray())
                if (l.op.allowSceneActivation)
                {
                    loading.Remove(l);
                    Engine.QueueScene(l.name);
                    l.op.done = true;
                }
        }

        internal static void Build(string name)
        {
            bool additive = name.StartsWith("+");
            name = name.TrimStart('+');
            var file = Path.Combine(Engine.AssetsPath, "Scenes", name + ".json");
            if (!File.Exists(file))
                throw new ArgumentException("Scene '" + name + "' couldn't be loaded: no " + file);
            if (!additive)
                active = name;
            Layout.LoadScene(file);
        }
    }
}
