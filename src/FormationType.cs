/// <summary>
/// Formation kinds, numbered implicitly from zero.
/// </summary>
public enum FormationType
{
    NORMAL,
    PIG,
    MAID,
    LADDER,
    GUILDFIGHT
}
