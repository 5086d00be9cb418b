/// <summary>
/// Lead kinds: None as zero, Team as one.
/// </summary>
public enum LeadType
{
    None = 0,
    Team = 1
}
