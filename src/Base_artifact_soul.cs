using SimpleSQL;

/// <summary>
/// A soul level of an artifact (base_artifact_soul): the soul it takes to pass.
/// </summary>
public class Base_artifact_soul
{
    [PrimaryKey]
    public int id { get; set; }
    public int aid { get; set; }
    public int lv { get; set; }
    public int soul { get; set; }
}
