using System.Collections.Generic;

/// <summary>
/// A fight against another player's heroes (enemy).
/// </summary>
public class FightStartPvp : FightStartTypeVo
{
    public List<User_pet> enemy = new List<User_pet>();
}
