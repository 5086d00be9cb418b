/// <summary>
/// Kinds of AI change step, numbered implicitly from zero in declaration order.
/// </summary>
public enum AIChangeType
{
    ToNear,
    Wait,
    Attack,
    AttackCur,
    Combo,
    Sprint,
    Forward,
    Back,
    Stay,
    ChangeFace,
    ChangeAtkAction,
    MoveDown,
    MoveUp,
    Rota,
    Squat,
    Stand
}
