using System.Collections.Generic;
using LitJson;

/// <summary>
/// Maids (user_maid). No file reads a column of the travels (user_maid_travel,
/// user_maid_travelDel), the raid log (user_maid_snatch_log) or a friend's maid (omaid), so
/// their loads keep nothing.
/// </summary>
public class Port_maid : IPort
{
    private List<User_maid> list = new List<User_maid>();

    public List<User_maid> GetDataAll()
    {
        return list;
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.mid);
    }

    public void LoadTravel(JsonData json)
    {
    }

    public void deleteTravel(JsonData json)
    {
    }

    public void LoadLog(JsonData json)
    {
    }

    public void AddUserDataFriend(JsonData json)
    {
    }

    public void Destroy()
    {
        list.Clear();
    }
}
