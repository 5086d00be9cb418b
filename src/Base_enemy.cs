using System.Collections.Generic;
using SimpleSQL;

/// <summary>
/// An enemy (base_enemy): its career (carrer), its role's prefab (urlSwf), values, movement and
/// sight, and attacks and skills ("101,102").
/// </summary>
public class Base_enemy
{
    [PrimaryKey]
    public int id { get; set; }

    public string name { get; set; }

    public int carrer { get; set; }

    public string urlPic { get; set; }

    public string urlSwf { get; set; }

    public float hp { get; set; }

    public float atk { get; set; }

    public float defW { get; set; }

    public float defM { get; set; }

    public float mov { get; set; }

    public float viewDis { get; set; }

    public float focusDis { get; set; }

    public float hitRecover { get; set; }

    public float hitRecoverT { get; set; }

    public string atks { get; set; }

    public string skill { get; set; }

    /// <summary>
    /// Nothing is cached: each get calls GetBaseDataList on atks again and returns whatever list
    /// that call yields, so avoid reading it inside loops.
    /// </summary>
    public List<Base_skill> listAtks
    {
        get { return Singleton.Instance.DBH.GetBaseDataList<Base_skill>(atks); }
    }

    /// <summary>
    /// Likewise, each get resolves skill afresh.
    /// </summary>
    public List<Base_skill> skills
    {
        get { return Singleton.Instance.DBH.GetBaseDataList<Base_skill>(skill); }
    }
}
