/// <summary>
/// Luck game log scopes: MY as zero, ALL as one.
/// </summary>
public enum LuckGameLogType
{
    MY,
    ALL
}
