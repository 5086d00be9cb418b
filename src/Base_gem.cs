using SimpleSQL;

/// <summary>
/// A gem (base_gem); nextStoneID is the gem it rises to, 0 for none.
/// </summary>
public class Base_gem
{
    [PrimaryKey]
    public int id { get; set; }
    public string name { get; set; }
    public string info { get; set; }
    public int type { get; set; }
    public int lv { get; set; }
    public int nextStoneID { get; set; }
}
