/// <summary>
/// Game event kinds with explicit values 0 to 3.
/// </summary>
public enum GameEventType
{
    spar = 0,
    gold = 1,
    action = 2,
    fight = 3
}
