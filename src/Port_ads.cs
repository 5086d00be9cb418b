using LitJson;

/// <summary>
/// Ads (user_ads). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_ads : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
