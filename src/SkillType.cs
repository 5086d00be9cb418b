/// <summary>
/// Skill kinds 0 to 3, then Passive set to 5, so no member has the value 4.
/// </summary>
public enum SkillType
{
    Attack,
    Common,
    FocusEnergy,
    Mystery,
    Passive = 5
}
