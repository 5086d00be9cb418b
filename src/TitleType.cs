/// <summary>
/// Title kinds NORMAL, SPECIAL and FLOWER, numbered from zero.
/// </summary>
public enum TitleType
{
    NORMAL,
    SPECIAL,
    FLOWER
}
