/// <summary>
/// The fight being started: its start data (fightStartType) and the kind of fight it makes.
/// </summary>
public class FightStartType
{
    public static bool demo;
    public static FightStartTypeVo fightStartTypeLast;

    public FightStartTypeVo fightStartType;

    public void Init(FightStartTypeVo vo)
    {
        fightStartType = vo;
        fightStartTypeLast = vo;
    }

    public FightStartTypeEnum type
    {
        get { return fightStartType == null ? FightStartTypeEnum.Others : fightStartType.type; }
    }

    public bool isDemo
    {
        get { return demo; }
    }

    public bool isPve
    {
        get { return fightStartType is FightStartPve; }
    }

    public bool isPvp
    {
        get { return fightStartType is FightStartPvp; }
    }

    /// <summary>
    /// A copy's fight; the test fight starts as one but has no copy.
    /// </summary>
    public bool isCopy
    {
        get { return fightStartType is FightStartCommon && !demo; }
    }

    public bool isLadder
    {
        get { return fightStartType is FightStartLadder; }
    }

    public bool isTower
    {
        get { return fightStartType is FightStartTower; }
    }

    public bool isMonster
    {
        get { return fightStartType is FightStartMonster; }
    }

    public bool isBossGuild
    {
        get { return fightStartType is FightStartBossGuild; }
    }

    public bool isBossWorld
    {
        get { return fightStartType is FightStartBossWorld; }
    }

    public bool isBossWorldHelp
    {
        get { return fightStartType is FightStartBossWorldHelp; }
    }

    /// <summary>
    /// A copy of the wild boar activity (its part 2).
    /// </summary>
    public bool isWildBoarCopy
    {
        get { return isCopy && fightStartCommon.isAct && (fightStartCommon.data as User_copyActivity).baseData.part == 2; }
    }

    /// <summary>
    /// A tower fight held against waves that come on (its scene defends the tower).
    /// </summary>
    public bool isTowerDefense
    {
        get { return isTower && !string.IsNullOrEmpty(fightStartTower.lastEnemys); }
    }

    public bool isChangePlay
    {
        get { return isPve && fightStartPve.changePlay; }
    }

    /// <summary>
    /// A stage of several fights in a row.
    /// </summary>
    public bool isMoreFight
    {
        get { return isPve && fightStartPve.fightData.jData.listFights.Count > 1; }
    }

    FightStartPve fightStartPve
    {
        get { return fightStartType as FightStartPve; }
    }

    public FightStartCommon fightStartCommon
    {
        get { return fightStartType as FightStartCommon; }
    }

    public FightStartLadder fightStartLadder
    {
        get { return fightStartType as FightStartLadder; }
    }

    public FightStartTower fightStartTower
    {
        get { return fightStartType as FightStartTower; }
    }

    public FightStartMonster fightStartMonster
    {
        get { return fightStartType as FightStartMonster; }
    }

    public FightStartBossGuild fightStartBossGuild
    {
        get { return fightStartType as FightStartBossGuild; }
    }
}
