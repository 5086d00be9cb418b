using SimpleSQL;

/// <summary>
/// A hero's god (base_god): the gem types its slots take (gem), and the upgrade each slot opens at
/// (openNeed, a comma list).
/// </summary>
public class Base_god
{
    [PrimaryKey]
    public int id { get; set; }
    public string gem { get; set; }
    public string openNeed { get; set; }

    public string[] OpenNeed
    {
        get { return openNeed.ToArray(','); }
    }
}
