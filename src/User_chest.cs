/// <summary>
/// The treasure bay record (user_chest).
/// </summary>
public class User_chest
{
    public int num { get; set; }
}
