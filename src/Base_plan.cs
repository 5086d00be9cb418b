using SimpleSQL;

/// <summary>
/// One table row keyed by id; property holds a text value.
/// </summary>
public class Base_plan
{
    [PrimaryKey]
    public int id { get; set; }

    public int time_s { get; set; }

    public int time_e { get; set; }

    public string property { get; set; }
}
