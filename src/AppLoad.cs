using System;

/// <summary>
/// Loads a bundle's asset, then calls back.
/// </summary>
public static class AppLoad
{
    public static void LoadAsset(string bundleName, string assetName, Action onLoaded)
    {
        LoadManager.GetBundleAsset<UnityEngine.GameObject>(bundleName, assetName);
        onLoaded();
    }
}
