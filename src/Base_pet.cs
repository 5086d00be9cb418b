using SimpleSQL;

/// <summary>
/// A hero or pet (base_pet).
/// </summary>
public class Base_pet : styleCell
{
    [PrimaryKey]
    public int id { get; set; }

    public string name { get; set; }

    public int quality { get; set; }

    public string info { get; set; }

    public string urlPic { get; set; }

    public int career { get; set; }

    /// <summary>
    /// Its rune kind, the type of its base_runeUpgrade rows.
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// The cards that calling it up takes.
    /// </summary>
    public int callNum { get; set; }
}
