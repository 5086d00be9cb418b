using System.Collections;
using UnityEngine;

/// <summary>
/// The game's lasting object: the database and the server's clock.
/// </summary>
public class Singleton : MonoBehaviour
{
    static Singleton instance;

    public DBHelper DBH;
    public GlobalTimer globalTimer;

    int serverTime;
    float serverTimeAt;

    public static Singleton Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject go = new GameObject("Singleton");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<Singleton>();
                instance.globalTimer = go.AddComponent<GlobalTimer>();
            }
            return instance;
        }
    }

    /// <summary>
    /// Whether the lasting object is there (Instance makes it).
    /// </summary>
    public static bool isValue
    {
        get { return instance != null; }
    }

    /// <summary>
    /// Opens the game's tables; the database is built from the schema on its first opening.
    /// </summary>
    public void InitDB()
    {
        DBH = new DBHelper();
    }

    /// <summary>
    /// Loads the fight's battle scene a frame later, once the closed one has gone.
    /// </summary>
    public IEnumerator LoadBattleScene(FightStartPve data)
    {
        yield return null;
        GameInfo.LoadBattleScene(true, data);
    }

    /// <summary>
    /// The server's time in seconds, as last sent by the server, run on by the time since.
    /// </summary>
    public int curServerTime
    {
        get { return serverTime + (int)(Time.realtimeSinceStartup - serverTimeAt); }
        set
        {
            serverTime = value;
            serverTimeAt = Time.realtimeSinceStartup;
        }
    }

    /// <summary>
    /// The server time of the start of the current day, as the server sends it.
    /// </summary>
    public int dayZero { get; set; }
}
