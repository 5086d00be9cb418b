/// <summary>
/// Handle is 0 and BossAppear is 1.
/// </summary>
public enum PauseType
{
    Handle,
    BossAppear
}
