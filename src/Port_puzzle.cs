using LitJson;

/// <summary>
/// Guild puzzles (user_puzzle).
/// </summary>
public class Port_puzzle : IPort
{
    private User_puzzle userPuzzle;

    /// <summary>
    /// Pieces are waiting to be set.
    /// </summary>
    public bool IsRedTip
    {
        get { return userPuzzle != null && userPuzzle.num > 0; }
    }

    public void Load(JsonData json)
    {
        userPuzzle = JsonRow.Fill(new User_puzzle(), json);
    }

    public void Destroy()
    {
        userPuzzle = null;
    }
}
