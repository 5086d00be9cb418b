/*
 * Describes a role to load, keyed by its asset bundle and asset key joined with "|".
 */
using Common;
using UnityEngine;

public class RoleStartData
{
    public int pid;

    public bool isPet;

    public string assetBundle;
    public string abKey;
    public bool hasPetData;

    string _key;

    public string key
    {
        get
        {
            if (string.IsNullOrEmpty(_key))
            {
                // Built once and cached, so later changes to assetBundle or abKey do not change
                // key.
                _key = GetKey(assetBundle, abKey);
            }
            return _key;
        }
    }

    public static string GetKey(string assetBundle, string abKey)
    {
        return assetBundle + "|" + abKey;
    }
}
