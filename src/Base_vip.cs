/*
 * VIP level row holding an id and lv, needRMB and needspar stored as floats, and a long run of
 * integer counters named after game features; raidsMonster is the only text column. The class
 * holds values only and has no logic.
 */
using SimpleSQL;
using LitJson;
using UnityEngine;


public class Base_vip
{

    [PrimaryKey]

    public int id { get; set; }


    public int lv { get; set; }


    public float needRMB { get; set; }


    public float needspar { get; set; }


    public int goldenTotal { get; set; }


    public int buyPhyT { get; set; }


    public int addRingT { get; set; }


    public int resetEliteT { get; set; }


    public int addarea1 { get; set; }


    public int addarea2 { get; set; }


    public int addarea3 { get; set; }


    public int dartsTimes { get; set; }


    public int shopTimes { get; set; }


    public int guildTimes { get; set; }


    public int raidsMaxNum { get; set; }


    public int friendLimit { get; set; }


    public int skillMaxTime { get; set; }


    public int headoff { get; set; }


    public int highLv { get; set; }


    public int conNum { get; set; }


    public int buyHeadOff { get; set; }


    public int touch { get; set; }


    public int pigClean { get; set; }


    public int chestTime { get; set; }


    public int signNum { get; set; }


    public int flowerNum { get; set; }


    public int flowerNum9 { get; set; }


    public int crapsNum { get; set; }


    public int manitoNum { get; set; }


    public string raidsMonster { get; set; }

    /// <summary>
    /// 联盟战-恢复一个的点数
    /// </summary>
    public int soulSP { get; set; }

    /// <summary>
    /// 最大值
    /// </summary>
    public int soulMax { get; set; }

    public int skillTimes { get; set; }


    public int goldBoxOpen { get; set; }


    public int thumbs { get; set; }


    public int openlimit { get; set; }
}
