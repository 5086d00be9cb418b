using System.Collections.Generic;
using LitJson;

/// <summary>
/// The story missions (user_mission, updateMission, delectMissions).
/// </summary>
public class Port_mission : IPort
{
    private List<User_mission> list = new List<User_mission>();

    public List<User_mission> GetAllUserMission()
    {
        return list;
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.mid);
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
