/// <summary>
/// A fight against the guild boss.
/// </summary>
public class FightStartBossGuild : FightStartPve
{
    public FightStartBossGuild()
    {
        type = FightStartTypeEnum.BossGuild;
    }
}
