/// <summary>
/// The flower record (user_social): week rank and whether its award is taken.
/// </summary>
public class User_social
{
    public int rankid { get; set; }
    public bool isGet { get; set; }

    /// <summary>
    /// The social notices not read yet.
    /// </summary>
    public int notice { get; set; }
}
