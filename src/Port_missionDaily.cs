using System.Collections.Generic;
using LitJson;

/// <summary>
/// The daily missions (user_mission_daily, updateMissionDaily). No file reads a column of the
/// mission boxes (user_mission_box), so LoadBox keeps nothing.
/// </summary>
public class Port_missionDaily : IPort
{
    private List<User_mission_daily> list = new List<User_mission_daily>();

    public List<User_mission_daily> GetAllUserMission()
    {
        return list;
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.mid);
    }

    public void LoadBox(JsonData json)
    {
    }

    public void Destroy()
    {
        list.Clear();
    }
}
