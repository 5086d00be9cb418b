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
    /// The furthest section reached in a part (1: the story), or with isComplete the furthest passed
    /// (the stage after it is reached); null before the first.
    /// </summary>
    public User_copy getLastCopy(int part, bool isComplete = false)
    {
        User_copy last = null;
        foreach (User_copy d in list)
        {
            if (d.baseData.part == part && (!isComplete || GetSection(d.baseData.nextPass) != null) && (last == null || d.id > last.id))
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
    /// The stars won in a part's chapter: each star mission done ("1") of its sections.
    /// </summary>
    public int GetAllStar(int chapter, int part)
    {
        int stars = 0;
        foreach (User_copy d in list.FindAll(d => d.chapter == chapter && d.baseData.part == part))
        {
            stars += System.Array.FindAll((d.starMissionStatus ?? string.Empty).Split(','), s => s == "1").Length;
        }
        return stars;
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
