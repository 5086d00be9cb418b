using System.Collections.Generic;
using LitJson;

/// <summary>
/// The boss copies: the bosses (user_monster) and the boss bonus record (user_monster_info). No
/// file reads a column of their copies (user_monster_copy), so that load keeps nothing.
/// </summary>
public class Port_monsterC : IPort
{
    public User_monster_info userInfo;
    private List<User_monster> list = new List<User_monster>();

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
    }

    public void Destroy()
    {
        userInfo = null;
        list.Clear();
    }
}
