/// <summary>
/// Fight participant kinds: Role as zero, Trap as one.
/// </summary>
public enum FightRoleType
{
    Role,
    Trap
}
