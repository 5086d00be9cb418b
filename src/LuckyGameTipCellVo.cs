/// <summary>
/// One award of a lucky draw ("i_1001:5").
/// </summary>
public class LuckyGameTipCellVo
{
    public string award;
}
