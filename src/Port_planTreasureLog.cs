using LitJson;

/// <summary>
/// The treasure plan log (user_plan_treasure_log). No file reads a column of these rows, so
/// nothing is kept.
/// </summary>
public class Port_planTreasureLog : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
