using LitJson;

/// <summary>
/// The world boss (user_worldboss, user_worldboss_ranking, user_worldboss_ranking_list,
/// user_worldboss_invite, user_worldboss_boss). No file reads a column of these rows, so
/// nothing is kept.
/// </summary>
public class Port_worldBoss : IPort
{
    public void LoadLog(JsonData json)
    {
    }

    public void LoadUser(JsonData json)
    {
    }

    public void Load(JsonData json)
    {
    }

    public void LoadInviteLog(JsonData json)
    {
    }

    public void LoadBossToday(int today)
    {
    }

    public void Destroy()
    {
    }
}
