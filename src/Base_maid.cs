using SimpleSQL;

/// <summary>
/// A maid (base_maid): the gifts a level takes (giftNum), her highest level (max), her name, what
/// unlocking her costs in spar or gifts (spar, openGift), and the spar of a high and a super
/// training (highSpar, conSpar).
/// </summary>
public class Base_maid
{
    [PrimaryKey]
    public int id { get; set; }
    public int giftNum { get; set; }
    public int max { get; set; }
    public string name { get; set; }
    public int spar { get; set; }
    public int openGift { get; set; }
    public int highSpar { get; set; }
    public int conSpar { get; set; }
}
