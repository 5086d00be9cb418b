using SimpleSQL;

/// <summary>
/// One table row; id is the key, while eid is a plain column.
/// </summary>
public class Base_explain
{
    [PrimaryKey]
    public int id { get; set; }

    public int eid { get; set; }

    public string content { get; set; }
}
