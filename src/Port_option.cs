using LitJson;

/// <summary>
/// The player's settings (user_options). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_option : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
