using LitJson;

/// <summary>
/// Gold summons (user_gold_pointing). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_goldPointting : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
