// Stand-in for UnityEngine.AssetBundle and Font: a bundle is a folder Assets/AssetBundles/<bundle>/
// of layouts (<asset>.json); art and fonts in it are blank placeholders.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Unload ignores its argument, so objects already loaded stay usable, as Unity does when false
    /// is passed.
    /// </summary>
    public sealed class AssetBundle : Object
    {
        string folder;
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static AssetBundle LoadFromFile(string path)
        {
            return new AssetBundle { folder = path, name = Path.GetFileName(path) };
        }

        public T LoadAsset<T>(string assetName) where T : Object
        {
            string key = typeof(T).Name + ":" + assetName;
            if (!loaded.TryGetValue(key, out var obj))
            {
                if (typeof(T) == typeof(GameObject))
                {
                    var file = Path.Combine(folder, assetName + ".json");
                    obj = File.Exists(file) ? Layout.LoadPrefab(file) : null;
                }
                else
                {
                    obj = Resources.Placeholder(typeof(T), assetName);
                }
                loaded[key] = obj;
            }
            return obj as T;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            loaded.Clear();
            destroyed = true;
        }
    }

    public sealed class Font : Object
    {
    }
}
