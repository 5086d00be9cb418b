using SimpleSQL;

/// <summary>
/// A loading tip (base_loadInfo), shown from a player level.
/// </summary>
public class Base_loadInfo
{
    [PrimaryKey]
    public int id { get; set; }

    public string info { get; set; }

    public int openLv { get; set; }
}
