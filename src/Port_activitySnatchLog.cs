using LitJson;

/// <summary>
/// The snatch activity logs (user_activity_snatch_log, my_activity_snatch_log). No file reads a
/// column of these rows, so nothing is kept.
/// </summary>
public class Port_activitySnatchLog : IPort
{
    public void Load(JsonData json)
    {
    }

    public void LoadMy(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
