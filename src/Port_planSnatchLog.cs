using LitJson;

/// <summary>
/// The snatch plan logs (user_plan_snatch_log, my_plan_snatch_log). No file reads a column of
/// these rows, so nothing is kept.
/// </summary>
public class Port_planSnatchLog : IPort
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
