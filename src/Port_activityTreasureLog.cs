using LitJson;

/// <summary>
/// The treasure activity logs (user_activity_treasure_log, activity_treasure_log). No file
/// reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_activityTreasureLog : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
