using LitJson;

/// <summary>
/// Action gifts (user_action_get). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_actionGet : IPort
{
    public void LoadActionGet(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
