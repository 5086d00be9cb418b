using System.Collections.Generic;
using LitJson;

/// <summary>
/// The runes held (user_rune).
/// </summary>
public class Port_rune : IPort
{
    private List<User_rune> list = new List<User_rune>();

    public User_rune getUserRune(int id)
    {
        return list.Find(d => d.rid == id);
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.rid);
    }

    public void Destroy()
    {
        list.Clear();
    }
}
