using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An NPC's talk about a mission (NpcMissionVO): the mission's name and what it asks, or its
/// closing talk once it is done.
/// </summary>
public class NpcTalkV2 : MonoBehaviour
{
    public static NpcTalkV2 instance;
    public static bool isOpenIng;

    [SerializeField]
    private Text txtName;
    [SerializeField]
    private Text txtTalk;

    public void OnBeforeEnter()
    {
        instance = this;
        isOpenIng = true;
        setData(UIViewPipeline.Get(typeof(NpcTalkV2).Name));
    }

    public void setData(object obj)
    {
        Base_mission mission = (obj as NpcMissionVO).userMission.BaseMission;
        txtName.text = mission.name;
        txtTalk.text = (obj as NpcMissionVO).userMission.status == 1 ? mission.talkEnd : mission.info;
    }

    public void OnAfterHide()
    {
        isOpenIng = false;
    }

    void OnDestroy()
    {
        instance = null;
        isOpenIng = false;
    }
}
