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
}
