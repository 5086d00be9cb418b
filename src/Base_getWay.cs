using SimpleSQL;

/// <summary>
/// A route to get an award: its kind of place and the level it opens at.
/// </summary>
public class Base_getWay
{
    [PrimaryKey]
    public int id { get; set; }

    public string award { get; set; }

    public int type { get; set; }

    public int lv { get; set; }
}
