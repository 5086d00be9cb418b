using System.Collections.Generic;

/// <summary>
/// A ladder fight as the server sends it: both players' names, heroes and power, the mount, the
/// awards dropped and the reserve heroes.
/// </summary>
public class FightVo_Ladder
{
    public string name_my;
    public List<User_pet> list_userPet_my;
    public int fight_my;
    public string name_enemy;
    public List<User_pet> list_userPet_enemy;
    public int fight_enemy;
    public int rid;
    public string awardsDrop;
    public List<User_pet> myBackup;
    public List<User_pet> enemyBackup;
}
