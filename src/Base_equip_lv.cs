using SimpleSQL;

/// <summary>
/// Equipment levels (base_equip_lv): the quality found in the player-level band levelDown to
/// levelMax, and the level costs (coin, growing by coe each level).
/// </summary>
public class Base_equip_lv
{
    [PrimaryKey]
    public int id { get; set; }
    public int quality { get; set; }
    public int levelDown { get; set; }
    public int levelMax { get; set; }
    public float coin { get; set; }
    public float coe { get; set; }
    public int stone { get; set; }
}
