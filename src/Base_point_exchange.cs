using SimpleSQL;

/// <summary>
/// One table row keyed by id, holding two integer columns.
/// </summary>
public class Base_point_exchange
{
    [PrimaryKey]
    public int id { get; set; }

    public int num { get; set; }

    public int exchange { get; set; }
}
