/// <summary>The signed-in player's session and zone, sent with each call.</summary>
public class UserVO
{
    public static int uid;
    public static string openid = string.Empty;
    public static string channelid = string.Empty;
    public static string sessionkey = string.Empty;
    public static string dsessionkey = string.Empty;
    public static string zoneid = string.Empty;
    public static string lastzone = string.Empty;
    public static string zoneName = string.Empty;
}
