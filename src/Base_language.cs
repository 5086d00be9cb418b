using SimpleSQL;

/// <summary>
/// A text by id.
/// </summary>
public class Base_language
{
    [PrimaryKey]
    public int id { get; set; }

    public string language { get; set; }
}
