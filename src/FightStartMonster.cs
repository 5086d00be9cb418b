/// <summary>
/// A fight of the monster copies.
/// </summary>
public class FightStartMonster : FightStartPve
{
    public int part;

    public FightStartMonster()
    {
        type = FightStartTypeEnum.Monster;
    }
}
