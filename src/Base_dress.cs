using SimpleSQL;

/// <summary>
/// A dress (base_dress); property is JSON.
/// </summary>
public class Base_dress
{
    [PrimaryKey]
    public int id { get; set; }
    public string name { get; set; }
    public string info { get; set; }
    public string property { get; set; }
}
