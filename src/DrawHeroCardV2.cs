using UnityEngine;

/// <summary>
/// The card draw view (ChouCardV2), while it is open.
/// </summary>
public class DrawHeroCardV2 : MonoBehaviour
{
    public static DrawHeroCardV2 instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }
}
