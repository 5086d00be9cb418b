using System.Collections.Generic;
using LitJson;

/// <summary>
/// The story sections the player has reached (user_copy).
/// </summary>
public class Port_copy : IPort
{
    private List<User_copy> list = new List<User_copy>();

    public User_copy GetSection(int id)
    {
        return list.Find(d => d.id == id);
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.id);
    }

    public void Destroy()
    {
        list.Clear();
    }
}
