/// <summary>
/// Fight process kinds: Result as zero, Other as one.
/// </summary>
public enum FightProcessType
{
    Result,
    Other
}
