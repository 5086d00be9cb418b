/// <summary>
/// Camera states across a fight, numbered implicitly from zero.
/// </summary>
public enum CameraType
{
    BefortStartFight,
    FightStart,
    BossAppear,
    BossFight,
    DieStart,
    DieEnd,
    FightResult,
    ArmorBreak
}
