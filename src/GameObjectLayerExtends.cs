using UnityEngine;

/// <summary>
/// Moves an object to a layer with all its children.
/// </summary>
public static class GameObjectLayerExtends
{
    public static void SetLayerRecursively(this GameObject go, int layer)
    {
        Func.SetGameObjectLayer(go, layer);
    }
}
