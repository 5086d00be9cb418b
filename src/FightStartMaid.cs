/// <summary>
/// A raid on a maid.
/// </summary>
public class FightStartMaid : FightStartPve
{
    public FightStartMaid()
    {
        type = FightStartTypeEnum.Maid;
    }
}
