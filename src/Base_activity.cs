/// <summary>
/// An activity (base_activity), as the server sends it.
/// </summary>
public class Base_activity
{
    public int id { get; set; }

    /// <summary>
    /// The server time it ends.
    /// </summary>
    public int endTime { get; set; }

    public bool IsEnd
    {
        get { return endTime <= Singleton.Instance.curServerTime; }
    }
}
