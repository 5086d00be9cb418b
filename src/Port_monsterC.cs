using LitJson;

/// <summary>
/// The boss copies: the boss bonus record (user_monster_info). No file reads a column of the
/// bosses (user_monster) or their copies (user_monster_copy), so their loads keep nothing.
/// </summary>
public class Port_monsterC : IPort
{
    public User_monster_info userInfo;

    public void LoadUserInfo(JsonData json)
    {
        userInfo = JsonRow.Fill(new User_monster_info(), json);
    }

    public void LoadMonster(JsonData json)
    {
    }

    public void LoadUserCopy(JsonData json)
    {
    }

    public void Destroy()
    {
        userInfo = null;
    }
}
