/// <summary>
/// A fight for a mine.
/// </summary>
public class FightStartMine : FightStartPve
{
    public FightStartMine()
    {
        type = FightStartTypeEnum.Mine;
    }
}
