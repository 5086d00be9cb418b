using LitJson;

/// <summary>
/// Buy-backs (user_buyback). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_bugBack : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
