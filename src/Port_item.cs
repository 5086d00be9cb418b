using System.Collections.Generic;
using LitJson;

/// <summary>
/// The bag's items (user_item).
/// </summary>
public class Port_item : IPort
{
    private List<User_item> list = new List<User_item>();

    public User_item GetUserBag(int id)
    {
        return list.Find(d => d.iid == id);
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.iid);
    }

    public void Destroy()
    {
        list.Clear();
    }
}
