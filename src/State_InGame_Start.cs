using Battle;

/// <summary>
/// The fight starts: loading is over, the fight clock runs, and the battle goes on.
/// </summary>
public class State_InGame_Start : State<InGameManager>
{
    public override void OnEnter()
    {
        GameInfo.isLoadingFight = false;
        GameInfo.isStartFight = true;
        FightPause.StartFight();
        // The heroes held back while the fight was set up come in.
        foreach (RoleBase r in GameInfo.listAllRole)
        {
            if (!r.valid && !r.IsDie)
            {
                r.Valid(true);
            }
        }
        Owner.m_StateManager.Change(InGameManager.State.NORMALBATTLE);
    }
}
