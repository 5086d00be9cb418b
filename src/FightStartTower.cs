using System.Collections.Generic;

/// <summary>
/// A fight of the tower: its floor's fight data and the enemies left from the last floor, and how
/// often the mount skill may be used.
/// </summary>
public class FightStartTower : FightStartPve
{
    public RideSkillState rideSkillState;
    public string lastEnemys;

    public FightStartTower(List<User_pet> pets, string lastEnemys, int fightId)
    {
        type = FightStartTypeEnum.Tower;
        if (pets != null)
        {
            this.pets = pets;
        }
        this.lastEnemys = lastEnemys;
        this.fightId = fightId;
    }
}
