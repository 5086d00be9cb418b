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
