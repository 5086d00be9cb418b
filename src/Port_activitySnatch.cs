using LitJson;

/// <summary>
/// The snatch activity (user_activity_snatch). No file reads a column of these rows, so nothing
/// is kept.
/// </summary>
public class Port_activitySnatch : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
