using LitJson;

/// <summary>
/// The opening of the menu buttons (base_openbtn). No file reads a column of these rows, so
/// nothing is kept.
/// </summary>
public class Port_OpenBtn : IPort
{
    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
