/// <summary>
/// A friend of the player (uid), or one he has blacklisted (fid).
/// </summary>
public class User_friend
{
    public int uid { get; set; }
    public int fid { get; set; }
}
