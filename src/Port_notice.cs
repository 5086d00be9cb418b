using LitJson;

/// <summary>
/// The system notice (notice). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_notice : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
