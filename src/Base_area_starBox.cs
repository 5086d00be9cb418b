using SimpleSQL;

/// <summary>
/// A star box of a chapter (base_area_starBox): the stars that open it and its prizes
/// ("type_id:count,...").
/// </summary>
public class Base_area_starBox
{
    [PrimaryKey]
    public int id { get; set; }
    public int chapter { get; set; }
    public int copyType { get; set; }
    public int star { get; set; }
    public string prizes { get; set; }
}
