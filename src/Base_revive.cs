using SimpleSQL;

/// <summary>
/// A setting of a hero's reset (base_revive): its param (row 5: the level from which a hero can be reset).
/// </summary>
public class Base_revive
{
    [PrimaryKey]
    public int id { get; set; }

    public string param { get; set; }
}
