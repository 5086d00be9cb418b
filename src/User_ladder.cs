/// <summary>
/// The ladder record (user_ladder).
/// </summary>
public class User_ladder
{
    public int count { get; set; }
    public int rank { get; set; }
}
