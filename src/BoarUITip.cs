using UnityEngine;

/// <summary>
/// The tips of the boar fight.
/// </summary>
public class BoarUITip : MonoBehaviour
{
    /// <summary>
    /// The tip the fight shows; None when it shows none, and the fight then needs no tip assets.
    /// </summary>
    public static BoarViewType getView = BoarViewType.None;
}
