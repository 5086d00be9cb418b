using System.Collections.Generic;
using LitJson;

/// <summary>
/// Where the game connects and how far it has got: the world and game servers' hosts (set by the
/// cover scene), and the account, pay and declaration URLs of the chosen environment.
/// </summary>
public class GameVO
{
    public enum GameStatus
    {
        OutWorld,
        InWorld,
        OutGame,
        InGame
    }

    public static string WorldIP;
    public static int WorldPort;
    public static string IP;
    public static int Port;
    public static string authURL;
    public static string payURL;
    public static string URL_DECLARE;
    public static GameStatus status = GameStatus.OutWorld;
    public static Dictionary<string, int> channelC = new Dictionary<string, int>();

    /// <summary>The server's time in seconds now.</summary>
    public static int TIME_SERVER_TIMESTAMP
    {
        get { return Singleton.Instance.curServerTime; }
    }

    /// <summary>Takes the URLs of the environment (a DataEnv.env) from the settings file.</summary>
    public static void setEnv(int env)
    {
        JsonData urls = ServerConfig.settings["env"][((DataEnv.env)env).ToString()];
        authURL = (string)urls["authURL"];
        payURL = (string)urls["payURL"];
        URL_DECLARE = (string)urls["URL_DECLARE"];
    }
}
