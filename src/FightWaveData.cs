using System.Collections.Generic;
using LitJson;

/// <summary>
/// A wave of a fight: its enemies ("enemys"), the friends ("friends") and buildings ("buildings")
/// on the player's side, and its music.
/// </summary>
public class FightWave
{
    public List<FightEnemy> listEnemy = new List<FightEnemy>();
    public List<FightEnemy> listFriendEnemy = new List<FightEnemy>();
    public List<FightEnemy> listSelfBuildings = new List<FightEnemy>();
    public bool isFirst;
    public bool haveBoss;
    public string bgm = string.Empty;

    public FightWave(JsonData d)
    {
        listEnemy = List(d, "enemys");
        listFriendEnemy = List(d, "friends");
        listSelfBuildings = List(d, "buildings");
        isFirst = FightJson.Bool(d, "isFirst", isFirst);
        bgm = FightJson.Str(d, "bgm", bgm);
        haveBoss = listEnemy.Exists(e => e.boss);
    }

    /// <summary>
    /// How many enemies the wave brings in all.
    /// </summary>
    public int numEnemy
    {
        get
        {
            int n = 0;
            listEnemy.ForEach(e => n += e.num);
            return n;
        }
    }

    public static List<FightEnemy> List(JsonData d, string key)
    {
        List<FightEnemy> list = new List<FightEnemy>();
        if (d.Contains(key))
        {
            for (int i = 0; i < d[key].Count; i++)
            {
                list.Add(new FightEnemy(d[key][i]));
            }
        }
        return list;
    }
}
