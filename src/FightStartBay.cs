/// <summary>
/// A fight in the bay.
/// </summary>
public class FightStartBay : FightStartPve
{
    public FightStartBay()
    {
        type = FightStartTypeEnum.Bay;
    }
}
