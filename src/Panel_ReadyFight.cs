using UnityEngine;

/// <summary>
/// The panel before a story stage's fight.
/// </summary>
public class Panel_ReadyFight : MonoBehaviour
{
    /// <summary>
    /// A stage can be fought once it is reached (its section is held); isTip says why not.
    /// </summary>
    public static bool isCanFight(int id, bool isTip)
    {
        bool can = DataPort.copy.GetSection(id) != null;
        if (!can && isTip)
        {
            DataPort.tip.ViewSys(Language.Get(44043), false);
        }
        return can;
    }
}
