using UnityEngine;

/// <summary>
/// The panel before an activity stage's fight.
/// </summary>
public class Panel_ReadyFightAct : MonoBehaviour
{
    /// <summary>
    /// An activity stage can be fought once it is reached and its chapter (its part) has fights
    /// left; isTip says why not.
    /// </summary>
    public static bool isCanFight(int id, bool isTip)
    {
        User_copyActivity section = DataPort.copyAct.GetSection(id);
        User_copyActNum num = section == null ? null : DataPort.copyAct.GetCopyNumBuyChapter(section.baseData.part);
        bool can = num != null && num.num > 0;
        if (!can && isTip)
        {
            DataPort.tip.ViewSys(Language.Get(44043), false);
        }
        return can;
    }
}
