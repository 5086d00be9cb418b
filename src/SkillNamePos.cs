/// <summary>
/// Skill name positions, with None as zero, then Up and Down.
/// </summary>
public enum SkillNamePos
{
    None,
    Up,
    Down
}
