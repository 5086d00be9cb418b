using System.Collections.Generic;
using LitJson;

/// <summary>
/// The daily missions (user_mission_daily, updateMissionDaily) and their boxes
/// (user_mission_box).
/// </summary>
public class Port_missionDaily : IPort
{
    private List<User_mission_daily> list = new List<User_mission_daily>();
    private User_mission_box box;

    /// <summary>
    /// A box that can be opened (status 1).
    /// </summary>
    public bool HasGetBox()
    {
        return box != null && System.Array.IndexOf(box.status, "1") != -1;
    }

    public List<User_mission_daily> GetAllUserMission()
    {
        return list;
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.mid);
    }

    /// <summary>
    /// Keeps the boxes and tells the user's OnMissionDailyNew.
    /// </summary>
    public void LoadBox(JsonData json)
    {
        box = JsonRow.Fill(new User_mission_box(), json);
        User user = DataPort.user.GetUser();
        if (user != null && user.OnMissionDailyNew != null)
        {
            user.OnMissionDailyNew();
        }
    }

    public void Destroy()
    {
        list.Clear();
        box = null;
    }
}
