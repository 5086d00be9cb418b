using SimpleSQL;

/// <summary>
/// A mark of the strengthen guide (base_guide_strengthen): the fight power that reaches a grade of
/// a type at a level.
/// </summary>
public class Base_guide_strengthen
{
    [PrimaryKey]
    public int id { get; set; }
    public int type { get; set; }
    public int lv { get; set; }
    public int grade { get; set; }
    public int fight { get; set; }
}
