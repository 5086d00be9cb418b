using LitJson;

/// <summary>
/// Notes (user_note) and redeemed codes (activeCodeInfo). No file reads a column of these rows,
/// so nothing is kept.
/// </summary>
public class Port_note : IPort
{
    public void Load(JsonData json)
    {
    }

    public void AddNote(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
