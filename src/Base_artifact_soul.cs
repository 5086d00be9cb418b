using SimpleSQL;

/// <summary>
/// A soul level of an artifact (base_artifact_soul): the soul it takes to pass, the most one step
/// pours (cost), its multiplier sp, and the bonus per level (property JSON) for the role and the pets.
/// </summary>
public class Base_artifact_soul
{
    [PrimaryKey]
    public int id { get; set; }
    public int aid { get; set; }
    public int lv { get; set; }
    public int soul { get; set; }
    public int cost { get; set; }
    public int sp { get; set; }
    public string property_role { get; set; }
    public string property_pet { get; set; }
}
