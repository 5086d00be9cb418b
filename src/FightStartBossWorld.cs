/// <summary>
/// A fight against the world boss.
/// </summary>
public class FightStartBossWorld : FightStartPve
{
    public FightStartBossWorld()
    {
        type = FightStartTypeEnum.BossWorld;
    }
}
