using SimpleSQL;

public class Base_mission
{
    [PrimaryKey]
    public int id { get; set; }

    public string name { get; set; }

    /// <summary>
    /// The progress that completes it.
    /// </summary>
    public int c_num { get; set; }
}
