/// <summary>
/// Hero upgrade tabs with explicit values 0 to 2.
/// </summary>
public enum HeroUpgradeOpenType
{
    PROPERTY = 0,
    EQUIP = 1,
    SKILL = 2
}
