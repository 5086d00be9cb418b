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
        Owner.m_StateManager.Change(InGameManager.State.NORMALBATTLE);
    }
}
