using SimpleSQL;

/// <summary>
/// One table row keyed by id, with text name and info.
/// </summary>
public class Base_plan_egg_item
{
    [PrimaryKey]
    public int id { get; set; }

    public string name { get; set; }

    public string info { get; set; }
}
