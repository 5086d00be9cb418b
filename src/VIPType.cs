/// <summary>
/// VIP kinds with explicit values 0 and 1.
/// </summary>
public enum VIPType
{
    OrdinaryVip = 0,
    DailyVip = 1
}
