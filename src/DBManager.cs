using SimpleSQL;

/// <summary>
/// Holds the SimpleSQL manager over the game's database file.
/// </summary>
public class DBManager
{
    public SimpleSQLManager dbManager;

    public DBManager(string path)
    {
        dbManager = new SimpleSQLManager(path);
    }
}
