/// <summary>
/// Exchange cell kinds, with None as zero and explicit values up to 6.
/// </summary>
public enum ExchangeCellType
{
    None = 0,
    Common = 1,
    Silver = 2,
    Ladder = 3,
    Guild = 4,
    Point = 5,
    CallHero = 6
}
