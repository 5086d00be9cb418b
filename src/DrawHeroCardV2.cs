using UnityEngine;

/// <summary>
/// The card draw view (ChouCardV2), while it is open; opened on its heroes or, with Type_Equip, its
/// equipment.
/// </summary>
public class DrawHeroCardV2 : MonoBehaviour
{
    public const int Type_Equip = 1;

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
