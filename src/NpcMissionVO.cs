/// <summary>
/// What an NPC's mission talk (NpcTalkV2) shows: the mission.
/// </summary>
public class NpcMissionVO
{
    public User_mission userMission;
}
