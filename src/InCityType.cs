/// <summary>
/// City entry kinds: NORMAL as zero, FIGHT as one.
/// </summary>
public enum InCityType
{
    NORMAL = 0,
    FIGHT = 1
}
