using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The mission panel's table: a row (MissionCellViewPresenter) for each mission of the tab shown.
/// </summary>
public class MissionTableViewController : MonoBehaviour
{
    public TableView tbView;

    [SerializeField]
    private GameObject cellRES;

    private pagingType paging;
    private List<User_mission> missions;
    private List<User_mission_daily> missionsDaily;
    private Action<MissionCellViewPresenter> onSelected;

    void Awake()
    {
        tbView.delegateNumberOfCells = t => paging == pagingType.Mission_paging ? missions.Count : missionsDaily.Count;
        tbView.delegateSizeOfIndex = (t, i) => 120f;
        tbView.delegateTransformOfIndex = (t, i) =>
        {
            RectTransform cell = t.DequeueReusableCell(i);
            if (cell == null)
            {
                cell = Instantiate(cellRES).GetComponent<RectTransform>();
            }
            MissionCellViewPresenter presenter = cell.GetComponent<MissionCellViewPresenter>();
            presenter.name = "Cell" + i;
            if (paging == pagingType.Mission_paging)
            {
                presenter.init(missions[i], null, onSelected);
            }
            else
            {
                presenter.init(null, missionsDaily[i], onSelected);
            }
            return cell;
        };
    }

    /// <summary>
    /// Shows the rows of the tab: the story missions or the daily ones, in their order; a tap on a
    /// row's button is handed to onSelected.
    /// </summary>
    public void init(pagingType type, List<User_mission> lsMission, List<User_mission_daily> lsMissionDaily, Action<MissionCellViewPresenter> onSelected)
    {
        paging = type;
        missions = lsMission;
        missionsDaily = lsMissionDaily;
        this.onSelected = onSelected;
        tbView.ReloadData(-1, false);
    }
}
