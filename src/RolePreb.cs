/// <summary>
/// The role prefabs of a fight: Unity keeps them loaded from the fight's start to its end; the
/// stand-in reads a role's layout from its bundle folder when the role is made (RolePool.Pop), so
/// there is nothing to keep.
/// </summary>
public static class RolePreb
{
    public static void StartFight()
    {
    }

    public static void EndFight()
    {
    }
}
