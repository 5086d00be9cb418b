using SimpleSQL;

/// <summary>
/// A story mission (base_mission): what completes it, where it is done (jump, property, the NPCs
/// that give and end it) and its award ("type_id:count,...").
/// </summary>
public class Base_mission
{
    [PrimaryKey]
    public int id { get; set; }

    public string name { get; set; }

    /// <summary>
    /// The progress that completes it.
    /// </summary>
    public int c_num { get; set; }

    /// <summary>
    /// The kind of mission (1: the main line, led by NPCs).
    /// </summary>
    public int type { get; set; }

    public int isMain { get; set; }

    /// <summary>
    /// What is counted (8: monthly sign-ins).
    /// </summary>
    public int c_id { get; set; }

    public int lv { get; set; }

    public string info { get; set; }

    public string jump { get; set; }

    public string property { get; set; }

    /// <summary>
    /// The NPC that gives it and the one it is handed in to (0: none), and the talk at the end.
    /// </summary>
    public int npc { get; set; }

    public int npcEnd { get; set; }

    public string talkEnd { get; set; }

    public string award { get; set; }
}
