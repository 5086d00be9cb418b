using System.Collections.Generic;
using LitJson;

/// <summary>
/// The dresses the player owns (user_dress).
/// </summary>
public class Port_dress : IPort
{
    private List<User_dress> list = new List<User_dress>();

    public bool IsContainDressId(int id)
    {
        return list.Exists(d => d.did == id);
    }

    public void Load(JsonData json)
    {
        // Rows are keyed by did when merged into the list.
        JsonRow.Merge(list, json, d => d.did);
    }

    public void Destroy()
    {
        list.Clear();
    }
}
