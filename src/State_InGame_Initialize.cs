using Battle;

/// <summary>
/// The battle's first state: the fight's roles come in (the team with its friendly units, the
/// buildings and traps, and in PvP the enemy team; PvE enemies come with the waves), the loading
/// screen goes, and the fight starts.
/// </summary>
public class State_InGame_Initialize : State<InGameManager>
{
    public override void OnEnter()
    {
        DorpGoods.ProLoading();
        int friends = 0;
        foreach (FightRoleVo vo in GameInfo.listRole)
        {
            if (vo.isCall)
            {
                Owner.AddFriendEnemys(vo, friends++);
            }
            else
            {
                Owner.AddRole(vo, vo.mainRole);
            }
        }
        for (int i = 0; i < GameInfo.listSelfBuildings.Count; i++)
        {
            Owner.AddSelfBuildings(GameInfo.listSelfBuildings[i], i);
        }
        for (int i = 0; i < GameInfo.listTrap.Count; i++)
        {
            Owner.AddTrap(GameInfo.listTrap[i], i);
        }
        if (GameInfo.fightSType.isPvp)
        {
            for (int i = 0; i < GameInfo.listEnemy.Count; i++)
            {
                Owner.AddEnemy(GameInfo.listEnemy[i], i);
            }
        }
        Owner.AfterAddRole();
        Owner.EndLoadUI();
        Owner.m_StateManager.Change(InGameManager.State.START);
    }
}
