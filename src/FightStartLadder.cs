using System.Collections.Generic;

/// <summary>
/// A ladder fight: the two players' names, my rank, the awards dropped, and the heroes each side
/// keeps in reserve.
/// </summary>
public class FightStartLadder : FightStartPvp
{
    public string mName;
    public int mRank;
    public string eName;
    public string awardsDrop;
    public List<User_pet> myBackup;
    public List<User_pet> enemyBackup;

    public FightStartLadder()
    {
        type = FightStartTypeEnum.Ladder;
    }

    public FightStartLadder extra
    {
        get { return this; }
    }

    /// <summary>
    /// Readies the reserve heroes' resources, so that they can come in during the fight.
    /// </summary>
    public void Preparation()
    {
        foreach (List<User_pet> backup in new List<User_pet>[] { myBackup, enemyBackup })
        {
            for (int i = 0; backup != null && i < backup.Count; i++)
            {
                GameInfo.AddRoleStartData("fight/role", backup[i].BasePet.urlSwf.ToLower(), true, backup[i].pid, true);
            }
        }
    }
}
