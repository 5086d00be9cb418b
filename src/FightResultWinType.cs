/// <summary>
/// Fight result win kinds with explicit values 0 to 3.
/// </summary>
public enum FightResultWinType
{
    Common = 0,
    Ladder = 1,
    BossGuild = 2,
    BossWorldHelp = 3
}
