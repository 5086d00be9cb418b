using SimpleSQL;

/// <summary>
/// A fight level's award (base_power_award): the heroes' fight power that reaches it.
/// </summary>
public class Base_power_award
{
    [PrimaryKey]
    public int id { get; set; }
    public int lv { get; set; }
    public int fight { get; set; }
}
