using SimpleSQL;

/// <summary>
/// One table row; [PrimaryKey] marks id as the key SimpleSQL identifies rows by.
/// </summary>
public class Base_cost_get
{
    [PrimaryKey]
    public int id { get; set; }

    public int type { get; set; }

    public int num { get; set; }

    public int cost { get; set; }
}
