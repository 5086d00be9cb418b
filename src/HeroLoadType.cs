/// <summary>
/// Hero load kinds: normal as zero, spine as one.
/// </summary>
public enum HeroLoadType
{
    normal = 0,
    spine = 1
}
