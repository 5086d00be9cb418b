using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A row of the mission panel: a story or a daily mission, what it asks, its progress and its
/// awards (MissionAwardCellViewPresenter); its button goes to the mission's place or claims it,
/// and is off once the award is claimed.
/// </summary>
public class MissionCellViewPresenter : MonoBehaviour
{
    [SerializeField]
    private Text txtInfo;
    [SerializeField]
    private Text txtProgress;
    [SerializeField]
    private Transform awardCont;
    [SerializeField]
    private GameObject awardRES;
    [SerializeField]
    private Button btn;

    public User_mission UserMission { get; private set; }
    public User_mission_daily UserMissionDaily { get; private set; }

    private Action<MissionCellViewPresenter> onSelected;

    void Awake()
    {
        btn.onClick.AddListener(() => onSelected(this));
    }

    public void init(User_mission mission, User_mission_daily missionDaily, Action<MissionCellViewPresenter> onSelected)
    {
        UserMission = mission;
        UserMissionDaily = missionDaily;
        this.onSelected = onSelected;
        string award;
        if (mission != null)
        {
            txtInfo.text = mission.BaseMission.info;
            txtProgress.text = mission.progress + "/" + mission.BaseMission.c_num;
            btn.interactable = mission.status <= 1;
            award = mission.BaseMission.award;
        }
        else
        {
            txtInfo.text = missionDaily.BaseMissionDaily.info;
            txtProgress.text = missionDaily.progress + "/" + missionDaily.BaseMissionDaily.num;
            btn.interactable = missionDaily.status <= 1;
            award = missionDaily.BaseMissionDaily.award;
        }
        foreach (Transform old in awardCont)
        {
            Destroy(old.gameObject);
        }
        foreach (string one in (award ?? string.Empty).ToArray(',', true, true))
        {
            Instantiate(awardRES).GetComponent<MissionAwardCellViewPresenter>().init(one, awardCont);
        }
    }
}
