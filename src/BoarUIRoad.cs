using UnityEngine;

/// <summary>
/// The road bar of the boar (mammoth) fight, shown on the fight UI.
/// </summary>
public class BoarUIRoad : MonoBehaviour
{
    public static void Init(Transform parent)
    {
        Instantiate(LoadManager.GetBundleAsset<GameObject>("fight/ui", "BoarUIRoad"), parent);
    }
}
