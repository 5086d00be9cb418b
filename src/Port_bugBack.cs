using LitJson;

/// <summary>
/// Buy-backs (user_buyback). No file reads a column of these rows, so only their count is kept.
/// </summary>
public class Port_bugBack : IPort
{
    private int count;

    public bool HasBuyBack()
    {
        return count > 0;
    }

    public void Load(JsonData json)
    {
        count = json.Count;
    }

    public void Destroy()
    {
        count = 0;
    }
}
