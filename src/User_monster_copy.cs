/// <summary>
/// A chapter of the boss copies (user_monster_copy).
/// </summary>
public class User_monster_copy
{
    public int chapter { get; set; }
}
