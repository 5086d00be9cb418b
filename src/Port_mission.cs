using System.Collections.Generic;
using LitJson;

/// <summary>
/// The story missions (user_mission, updateMission, delectMissions).
/// </summary>
public class Port_mission : IPort
{
    private List<User_mission> list = new List<User_mission>();
    public System.Action<User_mission> onValueChanged;

    public List<User_mission> GetAllUserMission()
    {
        return list;
    }

    /// <summary>
    /// The missions of a kind (1: the main line), by base id.
    /// </summary>
    public List<User_mission> GetAllMissionBuyType(int type)
    {
        List<User_mission> missions = list.FindAll(d => d.BaseMission != null && d.BaseMission.type == type);
        missions.Sort((a, b) => a.mid.CompareTo(b.mid));
        return missions;
    }

    /// <summary>
    /// Each mission of the reply is updated or added, and told to onValueChanged.
    /// </summary>
    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.mid);
        for (int i = 0; i < json.Count && onValueChanged != null; i++)
        {
            onValueChanged(list.Find(d => d.mid.ToString() == json[i]["mid"].ToString()));
        }
    }

    public void RemoveUserMission(int mid)
    {
        list.RemoveAll(d => d.mid == mid);
    }

    public void Destroy()
    {
        list.Clear();
    }
}
