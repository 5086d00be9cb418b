/// <summary>
/// The dice guesses (user_craps): those made today.
/// </summary>
public class User_craps
{
    public int num { get; set; }
}
