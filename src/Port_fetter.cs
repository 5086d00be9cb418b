using LitJson;

/// <summary>
/// Fetters (user_fetters). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_fetter : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
