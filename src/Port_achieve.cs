using LitJson;

/// <summary>
/// Achievements (user_achieve). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_achieve : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
