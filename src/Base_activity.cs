/// <summary>
/// An activity (base_activity), as the server sends it.
/// </summary>
public class Base_activity
{
    public int id { get; set; }
}
