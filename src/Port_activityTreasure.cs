using LitJson;

/// <summary>
/// The treasure activity (user_activity_treasure). No file reads a column of these rows, so
/// nothing is kept.
/// </summary>
public class Port_activityTreasure : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
