using SimpleSQL;

/// <summary>
/// Skill unlock row; num and sort are stored as given.
/// </summary>
public class Base_skill_open {
    [PrimaryKey]
    public int id { get; set; }
    public int lv { get; set; }
    /// <summary>
    /// 类型 1=战斗技能 2=被动技能 3=gm触发
    /// </summary>
    public int type { get; set; }

    public int num { get; set; }

    public int sort { get; set; }
}
