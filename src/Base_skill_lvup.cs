/*
 * Skill level-up row holding a level, skillCost text and reviveOp text.
 */
using SimpleSQL;

public class Base_skill_lvup {

    public int lv { get; set; }

    public string skillCost { get; set; }
    /// <summary>
    /// 用于武将等级上限
    /// </summary>
    public string reviveOp { get; set; }
}
