/// <summary>
/// Teach tip kinds: FirstLost as zero, Auto as one.
/// </summary>
public enum TeachTipType
{
    FirstLost,
    Auto
}
