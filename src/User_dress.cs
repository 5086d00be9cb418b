/// <summary>
/// A dress the player owns (user_dress), by its base id.
/// </summary>
public class User_dress
{
    public int did { get; set; }
}
