using LitJson;

/// <summary>
/// Dice guesses (user_craps). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_guessGame : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
