using LitJson;

/// <summary>
/// Personal gifts (user_gift). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_gift : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
