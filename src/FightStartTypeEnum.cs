/// <summary>
/// Fight start kinds 0 to 12; values 0 to 8 match FightPropetyType names.
/// </summary>
public enum FightStartTypeEnum
{
    Others = 0,
    Common = 1,
    Ladder = 2,
    Tower = 3,
    Maid = 4,
    Bay = 5,
    Mine = 6,
    Wild = 7,
    BossGuild = 8,
    BossWorld = 9,
    BossWorldHelp = 10,
    Monster = 11,
    Guild = 12
}
