using SimpleSQL;

/// <summary>
/// A buy-back (base_buyback), by its id.
/// </summary>
public class Base_buyback
{
    [PrimaryKey]
    public int id { get; set; }
}
