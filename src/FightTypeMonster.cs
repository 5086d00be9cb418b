/// <summary>
/// The monster copies: their enemies' ratios grow with the chapter fought.
/// </summary>
public static class FightTypeMonster
{
    /// <summary>
    /// A ratio (hpR, atkR, defWR, defMR) times the chapter's factor, base_gameConfig "MONSTER_" and
    /// the ratio's name, by the chapter (part); unchanged where there is none.
    /// </summary>
    public static float ProRatio(float ratio, string name)
    {
        return ratio * DataPort.gameConfig.GetFloatValue("MONSTER_" + name, GameInfo.fightSType.fightStartMonster.part, 1f);
    }
}
