/// <summary>
/// Destinations for strengthen guidance, with explicit values 0 to 36 and none last. Shared names
/// carry different numbers than in GuideStrengthenType; for example, roleStarUpgrade is 0 here but
/// 1 there, so a cast between the two enums shifts the meaning.
/// </summary>
public enum GuideStrengthenWayToType
{
    roleStarUpgrade = 0,
    equipStrengthen = 1,
    equipRefine = 2,
    roleSkill = 3,
    heroLevelUpgrade = 4,
    heroRune = 5,
    heroStarUpgrade = 6,
    heroSkill = 7,
    heroGod = 8,
    roleGem = 9,
    ride = 10,
    maid = 11,
    charge = 12,
    missionGrow = 13,
    missionDaily = 14,
    ladder = 15,
    gold = 16,
    copyNormal = 17,
    copyElite = 18,
    copyGold = 19,
    guildGuess = 20,
    buyAction = 21,
    flower = 22,
    actionGift = 23,
    heroCard = 24,
    ShopLadder = 25,
    forge = 26,
    copyForest = 27,
    copyGulf = 28,
    copyKill = 29,
    copyGem = 30,
    copyTower = 31,
    copyMaidOut = 32,
    guildManito = 33,
    shopNormal = 34,
    heroGem = 35,
    none = 36
}
