/// <summary>
/// A raid on a maid: a fight against the other player's heroes, with both names, the pause
/// title and the raids made (outNum).
/// </summary>
public class FightStartMaid : FightStartPvp
{
    public string pauseTitle;
    public string mName;
    public string eName;
    public int outNum;

    public FightStartMaid()
    {
        type = FightStartTypeEnum.Maid;
    }
}
