using SimpleSQL;

/// <summary>
/// A level of an artifact (base_artifact_upgrade): the bonuses (property JSON) it gives the main
/// role and the heroes.
/// </summary>
public class Base_artifact_upgrade
{
    [PrimaryKey]
    public int id { get; set; }
    public int aid { get; set; }
    public int lv { get; set; }
    public string property_role { get; set; }
    public string property_hero { get; set; }
}
