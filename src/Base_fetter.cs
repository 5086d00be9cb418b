using SimpleSQL;

/// <summary>
/// A bond (base_fetter): heroes (pids, "1001,2003") who fighting together on one side each gain its
/// rates (property, {"hp":0.1}).
/// </summary>
public class Base_fetter
{
    [PrimaryKey]
    public int id { get; set; }

    public string pids { get; set; }

    public string property { get; set; }
}
