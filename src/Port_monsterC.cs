using System.Collections.Generic;
using LitJson;

/// <summary>
/// The boss copies: the bosses (user_monster), the boss bonus record (user_monster_info) and their
/// chapters (user_monster_copy).
/// </summary>
public class Port_monsterC : IPort
{
    public User_monster_info userInfo;
    private List<User_monster> list = new List<User_monster>();
    private List<User_monster_copy> listCopy = new List<User_monster_copy>();

    public User_monster_copy GetCopyBuyChapter(int chapter)
    {
        return listCopy.Find(d => d.chapter == chapter);
    }

    /// <summary>
    /// A boss of the book that can be activated (status 1).
    /// </summary>
    public bool Red_HasActiv()
    {
        return list.Exists(d => d.status == 1);
    }

    public void LoadUserInfo(JsonData json)
    {
        userInfo = JsonRow.Fill(new User_monster_info(), json);
    }

    public void LoadMonster(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.id);
    }

    public void LoadUserCopy(JsonData json)
    {
        JsonRow.Merge(listCopy, json, d => d.chapter);
    }

    public void Destroy()
    {
        userInfo = null;
        list.Clear();
        listCopy.Clear();
    }
}
