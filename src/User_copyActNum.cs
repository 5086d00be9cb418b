/// <summary>
/// The fights left in an activity chapter (user_copyActNum).
/// </summary>
public class User_copyActNum
{
    public int chapter { get; set; }
    public int num { get; set; }
}
