using SimpleSQL;

/// <summary>
/// A grow step of heroes (base_grow): its phase and grow value.
/// </summary>
public class Base_grow
{
    [PrimaryKey]
    public int id { get; set; }

    public int phase { get; set; }

    public int grow { get; set; }
}
