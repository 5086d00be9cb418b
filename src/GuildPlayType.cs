/// <summary>
/// Guild play kinds with explicit values 0 to 3.
/// </summary>
public enum GuildPlayType
{
    Guess = 0,
    Boss = 1,
    Worship = 2,
    Fight = 3
}
