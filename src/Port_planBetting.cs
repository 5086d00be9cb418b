using LitJson;

/// <summary>
/// Betting (user_plan_betting). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_planBetting : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
