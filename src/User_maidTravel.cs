/// <summary>
/// A maid's trip whose award is not taken yet (user_maid_travel), by its id.
/// </summary>
public class User_maidTravel
{
    public int id { get; set; }
}
