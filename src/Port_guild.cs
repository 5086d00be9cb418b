using System.Collections.Generic;
using LitJson;

/// <summary>
/// The player's guild (user_guild) and its members (user_guild_member). No file reads a column of
/// the guild list, applications, log or guild boss records, so their loads keep nothing.
/// </summary>
public class Port_guild : IPort
{
    public User_guild userGuild;
    private List<User_guild_member> members = new List<User_guild_member>();

    /// <summary>
    /// The player's own member row.
    /// </summary>
    public User_guild_member GetMyMember()
    {
        return members.Find(d => d.uid == DataPort.user.data.uid);
    }

    public void LoadUserGuild(JsonData json)
    {
        userGuild = JsonRow.Fill(new User_guild(), json);
    }

    public void LoadUserMember(JsonData json)
    {
        members = JsonRow.List<User_guild_member>(json);
    }

    /// <summary>
    /// The player was put out of the guild.
    /// </summary>
    public void LoadOutGuild(JsonData json)
    {
        Destroy();
    }

    public void LoadGuildList(JsonData json)
    {
    }

    public void LoadUserApply(JsonData json)
    {
    }

    public void LoadUserGuildLog(JsonData json)
    {
    }

    public void LoadUserGuildBoss(JsonData json)
    {
    }

    public void LoadUserGuildBossList(JsonData json)
    {
    }

    public void Destroy()
    {
        userGuild = null;
        members.Clear();
    }
}
