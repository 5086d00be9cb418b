using SimpleSQL;

/// <summary>
/// A maid's talent level (base_maid_talent): what its gold, gift and box talents give at lv.
/// </summary>
public class Base_maidTalent
{
    [PrimaryKey]
    public int lv { get; set; }
    public int gold { get; set; }
    public int gift { get; set; }
    public int box { get; set; }
}
