using System.Collections.Generic;
using LitJson;

/// <summary>
/// The bag's gems (user_gem).
/// </summary>
public class Port_gem : IPort
{
    private List<User_gem> list = new List<User_gem>();

    public User_gem GetUserGemByGid(int gid)
    {
        return list.Find(d => d.gid == gid);
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.gid);
    }

    public void Destroy()
    {
        list.Clear();
    }
}
