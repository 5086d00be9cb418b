using Server;
using UnityEngine;

/// <summary>The player's options: the password last entered, and logging out.</summary>
public class Options
{
    public static string pwInit = string.Empty;

    /// <summary>Closes the connection, forgets the login and goes back to the cover scene to log in again.</summary>
    public static void logOut()
    {
        SocketServer.Reset();
        VelvaRaSDK.isLogin = false;
        GameVO.status = GameVO.GameStatus.OutWorld;
        Application.LoadLevel(DataConfig.coverName);
    }
}
