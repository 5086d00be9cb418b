/// <summary>
/// A field of the player's farm (user_farm), by its id: the server time its crop is ripe (0: not sown).
/// </summary>
public class User_farm
{
    public int id { get; set; }
    public int time { get; set; }
}
