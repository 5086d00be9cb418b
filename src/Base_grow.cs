using SimpleSQL;

/// <summary>
/// A hero's grow step (base_grow): its phase and grow value, the level it needs and its material,
/// "key:count" pairs.
/// </summary>
public class Base_grow
{
    [PrimaryKey]
    public int id { get; set; }

    public int phase { get; set; }

    public int grow { get; set; }

    public int lvLimit { get; set; }

    public string material { get; set; }

    /// <summary>
    /// The star it shows, and the rates of its phase and grow that raise the hero's base values.
    /// </summary>
    public int star { get; set; }

    public float phaseUp { get; set; }

    public float growUp { get; set; }
}
