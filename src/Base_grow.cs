using SimpleSQL;

/// <summary>
/// A hero's grow step (base_grow): the level it needs and its material, "key:count" pairs.
/// </summary>
public class Base_grow
{
    [PrimaryKey]
    public int id { get; set; }
    public int grow { get; set; }
    public int lvLimit { get; set; }
    public string material { get; set; }
}
