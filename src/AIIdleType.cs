/// <summary>
/// Idle modes for AI, with None as the zero default value.
/// </summary>
public enum AIIdleType
{
    None,
    Stand,
    Patrol
}
