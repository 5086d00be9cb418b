using LitJson;

/// <summary>
/// The snatch plan (user_snatch, user_plan_snatch). No file reads a column of these rows, so
/// nothing is kept.
/// </summary>
public class Port_planSnatch : IPort
{
    public void LoadUserSnatch(JsonData json)
    {
    }

    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
