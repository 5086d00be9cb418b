using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The activity sections (user_copyActivity) and the fights left in each activity chapter
/// (user_copyActNum).
/// </summary>
public class Port_copyAct : IPort
{
    private List<User_copyActivity> list = new List<User_copyActivity>();
    private List<User_copyActNum> listNum = new List<User_copyActNum>();

    public User_copyActivity GetSection(int id)
    {
        return list.Find(d => d.id == id);
    }

    public User_copyActNum GetCopyNumBuyChapter(int chapter)
    {
        return listNum.Find(d => d.chapter == chapter);
    }

    /// <summary>
    /// Asks the server to start an activity stage's fight.
    /// </summary>
    public void GoFightApi(int id, Action<JsonData> callback)
    {
        JsonData jsonData = new JsonData();
        jsonData["cid"] = id;
        SocketController.api("CopyAct.GoFight", jsonData, callback);
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.id);
    }

    public void LoadNum(JsonData json)
    {
        JsonRow.Merge(listNum, json, d => d.chapter);
    }

    public void Destroy()
    {
        list.Clear();
        listNum.Clear();
    }
}
