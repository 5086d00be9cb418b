using LitJson;

/// <summary>
/// The treasure plan (user_plan_treasure). No file reads a column of these rows, so nothing is
/// kept.
/// </summary>
public class Port_planTreasure : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
