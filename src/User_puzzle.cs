/// <summary>
/// The player's puzzle (user_puzzle): the pieces held, not set yet.
/// </summary>
public class User_puzzle
{
    public int num { get; set; }
}
