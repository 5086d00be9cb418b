using UnityEngine;

/// <summary>
/// The card draw (the ChouCardV2 view), opened on its heroes or, with Type_Equip, its equipment.
/// </summary>
public class DrawHeroCardV2 : MonoBehaviour
{
    public const int Type_Equip = 1;
}
