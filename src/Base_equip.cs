using SimpleSQL;

/// <summary>
/// A piece of equipment (base_equip); compose is "award:count".
/// </summary>
public class Base_equip : styleCell
{
    [PrimaryKey]
    public int id { get; set; }
    public string name { get; set; }
    public string info { get; set; }
    public string urlPic { get; set; }
    public string compose { get; set; }
    public int career { get; set; }
    public int type { get; set; }
    public int quality { get; set; }
    public string property { get; set; }
}
