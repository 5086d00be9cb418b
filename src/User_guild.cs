/// <summary>
/// The player's guild (user_guild).
/// </summary>
public class User_guild
{
    public string name { get; set; }
}
