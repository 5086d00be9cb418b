using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The base of the mission panel: its tabs (pagingType), the missions of each, the table that
/// shows them, and the tap on a row, which the panel takes.
/// </summary>
public class MissionList : MonoBehaviour
{
    [SerializeField]
    protected MissionTableViewController tbViewCtrl;

    /// <summary>
    /// The tab buttons, in the order of pagingType.
    /// </summary>
    [SerializeField]
    private Button[] tabs;

    protected pagingType curPaging = pagingType.Mission_paging;
    protected List<User_mission> lsUserMission = new List<User_mission>();
    protected List<User_mission_daily> lsUserMissionDaily = new List<User_mission_daily>();

    /// <summary>
    /// Each tab button shows its tab (the panel's changePaging); the panel opens on the first.
    /// </summary>
    protected virtual void Start()
    {
        for (int i = 0; i < tabs.Length; i++)
        {
            pagingType type = (pagingType)i;
            tabs[i].onClick.AddListener(() => gameObject.SendMessage("changePaging", type));
        }
        gameObject.SendMessage("changePaging", curPaging);
    }

    protected virtual void OnSelectedBagTbCell(MissionCellViewPresenter c)
    {
    }
}
