using SimpleSQL;

/// <summary>
/// One table row, keyed by id through the [PrimaryKey] attribute.
/// </summary>
public class Base_equip_refine
{
    [PrimaryKey]
    public int id { get; set; }

    public int rank { get; set; }

    public int quality { get; set; }

    public int coin { get; set; }

    public int exp2 { get; set; }

    public float coefficient { get; set; }
}
