/// <summary>
/// A tower layer reached (user_copyActivity_tower).
/// </summary>
public class User_copyActTower
{
    public int layer { get; set; }
}
