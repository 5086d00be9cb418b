/// <summary>
/// A fight helping against the world boss.
/// </summary>
public class FightStartBossWorldHelp : FightStartPve
{
    public FightStartBossWorldHelp()
    {
        type = FightStartTypeEnum.BossWorldHelp;
    }
}
