using LitJson;

/// <summary>
/// Titles (user_title). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_title : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
