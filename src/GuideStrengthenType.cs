/// <summary>
/// Strengthen guide kinds with explicit values 0 to 13, starting with strengthen.
/// </summary>
public enum GuideStrengthenType
{
    strengthen = 0,
    roleStarUpgrade = 1,
    equipStrengthen = 2,
    equipRefine = 3,
    roleSkill = 4,
    heroLevelUpgrade = 5,
    heroRune = 6,
    heroStarUpgrade = 7,
    heroSkill = 8,
    heroGod = 9,
    roleGem = 10,
    heroGem = 11,
    ride = 12,
    maid = 13
}
