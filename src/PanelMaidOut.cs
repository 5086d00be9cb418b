using Maid;
using UnityEngine;

/// <summary>
/// The travel and raid page of the maid view: sends the maid on travel, shows the raid log, and
/// raids the other players' maids (omaid).
/// </summary>
public class PanelMaidOut : MonoBehaviour
{
    public static PanelMaidOut instance;

    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// A raid's fight starts only while no fight is loading.
    /// </summary>
    public static bool isCanFight()
    {
        return !GameInfo.isLoadFight;
    }

    /// <summary>
    /// The maids' formation, to put heroes in.
    /// </summary>
    public void onClickFormat()
    {
        MainController.OpenUI("Formation", null, FormationType.MAID);
    }

    public void onClickOut()
    {
        MaidTipManage.instance.ShowOut(null);
    }

    public void onClickLog()
    {
        MaidTipManage.instance.ShowLog(null);
    }

    /// <summary>
    /// Raids the first of the other players' maids.
    /// </summary>
    public void onClickKill()
    {
        if (DataPort.maid.GetDataAllFriend().Count > 0)
        {
            MaidTipManage.instance.ShowKill(DataPort.maid.GetDataAllFriend()[0].uid);
        }
    }
}
