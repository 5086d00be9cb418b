using SimpleSQL;

/// <summary>
/// Skill slot unlock row; it has no key attribute.
/// </summary>
public class Base_skill_lv {
    public int lv { get; set; }
    /// <summary>
    /// 技能栏位
    /// </summary>
    public int sort { get; set; }
    /// <summary>
    /// 开启需要主角等级
    /// </summary>
    public int roleLv { get; set; }

}
