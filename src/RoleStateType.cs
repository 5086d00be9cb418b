/// <summary>
/// Role state kinds Control, Atk, Skill and Mov, numbered from zero.
/// </summary>
public enum RoleStateType
{
    Control,
    Atk,
    Skill,
    Mov
}
