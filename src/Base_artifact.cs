using SimpleSQL;

/// <summary>
/// An artifact (base_artifact): its name.
/// </summary>
public class Base_artifact
{
    [PrimaryKey]
    public int id { get; set; }
    public string name { get; set; }
}
