using SimpleSQL;

/// <summary>
/// A wish option of an artifact (base_artifact_wish): its time, the guaranteed reward mustOP
/// ("type_id:count"), the chance rewards rateOP ('|' list), the artifact level that opens it, its
/// free uses and its cost ("type_id:count,...").
/// </summary>
public class Base_artifact_wish
{
    [PrimaryKey]
    public int id { get; set; }
    public int aid { get; set; }
    public int sort { get; set; }
    public int time { get; set; }
    public string mustOP { get; set; }
    public string rateOP { get; set; }
    public int open { get; set; }
    public int free { get; set; }
    public string cost { get; set; }
}
