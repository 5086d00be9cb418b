using System;
using System.Collections.Generic;
using System.IO;
using AssetBundles;
using UnityEngine;

/// <summary>
/// Loads asset bundles by name and in groups, and hands out their assets.
/// </summary>
public class LoadManager
{
    static readonly Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();
    static readonly Dictionary<string, List<string>> groups = new Dictionary<string, List<string>>();
    static LoadManager instance;
    LoadProgressUI loadSceneUI;

    public static LoadManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LoadManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// The loading screen of scene changes, made the first time and kept through scene loads.
    /// </summary>
    public LoadProgressUI LoadSceneUI
    {
        get
        {
            if (loadSceneUI == null)
            {
                GameObject go = new GameObject("LoadSceneUI");
                UnityEngine.Object.DontDestroyOnLoad(go);
                loadSceneUI = go.AddComponent<LoadProgressUI>();
            }
            return loadSceneUI;
        }
    }

    static AssetBundle Bundle(string name)
    {
        AssetBundle bundle;
        if (!bundles.TryGetValue(name, out bundle) || bundle == null)
        {
            bundle = AssetBundle.LoadFromFile(Path.Combine(Application.dataPath, "AssetBundles", name));
            bundles[name] = bundle;
        }
        return bundle;
    }

    public static T GetBundleAsset<T>(string bundleName, string assetName) where T : UnityEngine.Object
    {
        return Bundle(bundleName).LoadAsset<T>(assetName);
    }

    /// <summary>
    /// The asset, handed out by a request that is done at once (bundles are folders here).
    /// </summary>
    public static AssetBundleRequest GetBundleAssetAsync<T>(string bundleName, string assetName) where T : UnityEngine.Object
    {
        AssetBundleRequest request = new AssetBundleRequest();
        request.asset = GetBundleAsset<T>(bundleName, assetName);
        return request;
    }

    /// <summary>
    /// Loads the bundles as one group; the returned handle calls back, and ends, once they are loaded.
    /// </summary>
    public static AssetBundleUpdate LoadAssetBundle(string[] names, string group, Action<AssetBundleUpdate, string[]> onLoaded)
    {
        List<string> list;
        if (!groups.TryGetValue(group, out list))
        {
            list = new List<string>();
            groups[group] = list;
        }
        foreach (string name in names)
        {
            Bundle(name);
            if (!list.Contains(name))
            {
                list.Add(name);
            }
        }
        AssetBundleUpdate update = new GameObject("AssetBundleUpdate").AddComponent<AssetBundleUpdate>();
        update.names = names;
        update.onLoaded = onLoaded;
        return update;
    }

    /// <summary>
    /// Loads a bundle, with the bundles it depends on, as one group: onStart runs at once, onProgress
    /// as the load goes on, onLoaded at its end.
    /// </summary>
    public static AssetBundleUpdate LoadAssetBundle(string name, string group, string[] depends, Action<AssetBundleUpdate, string[]> onStart, Action<AssetBundleUpdate, string[]> onProgress, Action<AssetBundleUpdate, string[]> onLoaded)
    {
        List<string> names = new List<string> { name };
        if (depends != null)
        {
            names.AddRange(depends);
        }
        AssetBundleUpdate update = LoadAssetBundle(names.ToArray(), group, onLoaded);
        update.onProgress = onProgress;
        if (onStart != null)
        {
            onStart(update, update.names);
        }
        return update;
    }

    public static void UnloadAssetBundleGroup(string group)
    {
        List<string> list;
        if (!groups.TryGetValue(group, out list))
        {
            return;
        }
        foreach (string name in list)
        {
            AssetBundle bundle;
            if (bundles.TryGetValue(name, out bundle) && bundle != null)
            {
                bundle.Unload(false);
            }
            bundles.Remove(name);
        }
        groups.Remove(group);
    }
}
