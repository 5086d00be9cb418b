/// <summary>
/// Fight property kinds with explicit values 0 to 8.
/// </summary>
public enum FightPropetyType
{
    Others = 0,
    Common = 1,
    Ladder = 2,
    Tower = 3,
    Maid = 4,
    Bay = 5,
    Mine = 6,
    Wild = 7,
    BossGuild = 8
}
