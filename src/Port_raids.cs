using LitJson;

/// <summary>
/// Sweeps (user_raids). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_raids : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
