/// <summary>
/// Cache policies from NoCache to Always, with implicit values from zero.
/// </summary>
public enum CacheType
{
    NoCache,
    Queue,
    Time,
    QueueAndTime,
    Always
}
