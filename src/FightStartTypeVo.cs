using System.Collections.Generic;

/// <summary>
/// What starts a fight, of any kind: its scene, star missions, mount, the two sides' power, the
/// heroes (those of the normal formation, unless the fight names others), whether heroes start
/// at part hp, and its tune.
/// </summary>
public class FightStartTypeVo
{
    public FightStartTypeEnum type;
    public string scene = string.Empty;
    public List<int> listStarMission = new List<int>();
    public int rid = -1;
    public int myFight;
    public int enemyFight;
    public bool hpPStart;
    /// <summary>
    /// The fight's own tune, played while its waves name none.
    /// </summary>
    public string bgm = string.Empty;
    public List<User_pet> pets = DataPort.pet.GetUserPetsInPosition(FormationType.NORMAL);

    /// <summary>
    /// Drops what the fight held.
    /// </summary>
    public virtual void Destroy()
    {
        pets = null;
    }
}
