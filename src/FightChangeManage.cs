using System.Collections.Generic;

/// <summary>
/// The heroes who come to help in a fight (its FightData's changes).
/// </summary>
public static class FightChangeManage
{
    public static List<FightChange> listMyChange = new List<FightChange>();

    public static void Init()
    {
        listMyChange = new List<FightChange>();
    }

    public static void SetChange(FightData data)
    {
        listMyChange = new List<FightChange>(data.listChange);
    }

    /// <summary>
    /// The helping hero as a role of the fight: the player's hero of that pid, called in.
    /// </summary>
    public static FightRoleVo Change2FightRoleVo(FightRoleVo vo, FightChange change)
    {
        vo = GameInfo.Pet2FightRoleVo(DataPort.pet.GetUserPetPID(change.pid), "Role", false);
        vo.isCall = true;
        return vo;
    }

    public static void Destroy()
    {
        listMyChange.Clear();
    }
}
