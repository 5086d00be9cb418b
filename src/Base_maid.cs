using SimpleSQL;

/// <summary>
/// A maid (base_maid): the gifts a level takes (giftNum) and her highest level (max).
/// </summary>
public class Base_maid
{
    [PrimaryKey]
    public int id { get; set; }
    public int giftNum { get; set; }
    public int max { get; set; }
}
