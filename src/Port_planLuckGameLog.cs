using LitJson;

/// <summary>
/// The lucky game log (Wheel pushes). No file reads a column of these rows, so nothing is kept.
/// </summary>
public class Port_planLuckGameLog : IPort
{
    public void InsertData(JsonData json, bool isNew)
    {
    }

    public void Destroy()
    {
    }
}
