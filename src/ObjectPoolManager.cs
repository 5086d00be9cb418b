using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Copies of effect prefabs, kept for reuse: a copy given back is hidden until it is spawned again.
/// </summary>
public static class ObjectPoolManager
{
    static readonly Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

    public static GameObject Spawn(GameObject prefab)
    {
        List<GameObject> pool;
        if (!pools.TryGetValue(prefab, out pool))
        {
            pools[prefab] = pool = new List<GameObject>();
        }
        pool.RemoveAll(d => d == null);
        GameObject go = pool.Find(d => !d.activeSelf);
        if (go == null)
        {
            go = Object.Instantiate(prefab);
            pool.Add(go);
        }
        go.SetActive(true);
        return go;
    }

    public static void Despawn(GameObject go)
    {
        go.SetActive(false);
    }
}
