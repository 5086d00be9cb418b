/// <summary>
/// Selection kinds: Near as zero and NearR as one.
/// </summary>
public enum SelectType
{
    Near,
    NearR
}
