/// <summary>
/// The role prefabs of a fight: a role's layout is read from its bundle folder when the role is made
/// (RolePool.Pop), so there is nothing to keep from the fight's start to its end.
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
