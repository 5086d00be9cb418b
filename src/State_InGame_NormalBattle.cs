using Battle;

/// <summary>
/// The battle: in a fight of waves (not PvP) the first part of the first wave comes; the wave manager
/// brings the rest, and its end ends the fight (FightEntrance.WaveEnd).
/// </summary>
public class State_InGame_NormalBattle : State<InGameManager>
{
    public override void OnEnter()
    {
        if (!GameInfo.fightSType.isPvp)
        {
            // Wave -1 makes Next go to wave 0, part 0.
            Owner.waveManager.InitWavePart(-1, 0);
            Owner.waveManager.Next(null);
        }
    }
}
