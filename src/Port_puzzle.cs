using LitJson;

/// <summary>
/// Guild puzzles (user_puzzle). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_puzzle : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
