/// <summary>
/// The boss bonus record (user_monster_info).
/// </summary>
public class User_monster_info
{
    public int num { get; set; }
}
