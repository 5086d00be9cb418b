/// <summary>
/// Stages of a fight change, from None through ChangEnd.
/// </summary>
public enum FightChangeState
{
    None,
    Target,
    Changing,
    ChangEnd
}
