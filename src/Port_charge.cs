using LitJson;

/// <summary>
/// Entrance limits (base_charge). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_charge : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
