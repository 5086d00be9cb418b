/// <summary>
/// A member of the player's guild (user_guild_member).
/// </summary>
public class User_guild_member
{
    public int uid { get; set; }
    public int gid { get; set; }
    public int duty { get; set; }
}
