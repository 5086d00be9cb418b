/// <summary>
/// A fight against the stage's waves: the stage's fights (fightData) and which one is fought.
/// </summary>
public class FightStartPve : FightStartTypeVo
{
    public int fightId;
    public Base_fight fightData;
    public bool changePlay;

    public FightData curFight
    {
        get { return fightData.jData.listFights[fightId]; }
    }

    /// <summary>
    /// Starts over from the stage's first fight.
    /// </summary>
    public void ReFight()
    {
        fightId = 0;
    }
}
