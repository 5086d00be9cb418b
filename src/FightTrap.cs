using System.Collections.Generic;
using LitJson;

/// <summary>
/// The traps of a fight ("enemys" of a "trap" entry).
/// </summary>
public class FightTrap
{
    public List<FightEnemy> listEnemy;

    public FightTrap(JsonData d)
    {
        listEnemy = FightWave.List(d, "enemys");
    }
}
