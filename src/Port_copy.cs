using System;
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

    /// <summary>
    /// The furthest section reached in a part (1: the story), or null before the first.
    /// </summary>
    public User_copy getLastCopy(int part)
    {
        User_copy last = null;
        foreach (User_copy d in list)
        {
            if (d.baseData.part == part && (last == null || d.id > last.id))
            {
                last = d;
            }
        }
        return last;
    }

    /// <summary>
    /// Every section held of a part's chapter is passed (the stage after it is reached).
    /// </summary>
    public bool isPassAll(int part, int chapter)
    {
        List<User_copy> sections = list.FindAll(d => d.chapter == chapter && d.baseData.part == part);
        return sections.Count > 0 && sections.TrueForAll(d => GetSection(d.baseData.nextPass) != null);
    }

    /// <summary>
    /// Asks the server to start a stage's fight.
    /// </summary>
    public void GoFightApi(int id, Action<JsonData> callback)
    {
        JsonData jsonData = new JsonData();
        jsonData["cid"] = id;
        SocketController.api("Copy.GoFight", jsonData, callback);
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
