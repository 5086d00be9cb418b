/// <summary>
/// Common exchange cell kinds Hot, Item, Clothes and Horse, 0 to 3.
/// </summary>
public enum ExchangeCommonCellType
{
    Hot = 0,
    Item = 1,
    Clothes = 2,
    Horse = 3
}
