using SimpleSQL;

/// <summary>
/// One table row keyed by id; the other columns are plain values.
/// </summary>
public class Base_openFunc
{
    [PrimaryKey]
    public int id { get; set; }

    public string name2 { get; set; }

    public int openType { get; set; }

    public int mid { get; set; }

    public int lv { get; set; }

    public int vipLv { get; set; }

    public string info { get; set; }
}
