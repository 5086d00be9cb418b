using SimpleSQL;

/// <summary>
/// A daily mission (base_mission_daily): the level it shows from, whether it is shown, its place in
/// the list, the count that completes it, where it is done and its award ("type_id:count,...").
/// </summary>
public class Base_mission_daily
{
    [PrimaryKey]
    public int id { get; set; }

    public int lv { get; set; }

    public int isShow { get; set; }

    public int sort { get; set; }

    public int num { get; set; }

    public string info { get; set; }

    public string jump { get; set; }

    public string award { get; set; }
}
