using System.Collections.Generic;
using SimpleSQL;

/// <summary>
/// A hero or pet (base_pet).
/// </summary>
public class Base_pet : styleCell
{
    [PrimaryKey]
    public int id { get; set; }

    public string name { get; set; }

    public int quality { get; set; }

    public string info { get; set; }

    public string urlPic { get; set; }

    public string urlSwf { get; set; }

    public int career { get; set; }

    public AIAtkType AI { get; set; }

    public float hp { get; set; }

    public float atk { get; set; }

    public float defW { get; set; }

    public float defM { get; set; }

    public float mov { get; set; }

    public float viewDis { get; set; }

    public float focusDis { get; set; }

    public float hitRecover { get; set; }

    /// <summary>
    /// The ids of its attacks and of its skills, "101,102".
    /// </summary>
    public string atks { get; set; }

    public string skill { get; set; }

    public List<Base_skill> listAtks
    {
        get { return Singleton.Instance.DBH.GetBaseDataList<Base_skill>(atks); }
    }

    public List<Base_skill> skills
    {
        get { return Singleton.Instance.DBH.GetBaseDataList<Base_skill>(skill); }
    }

    /// <summary>
    /// Its rune kind, the type of its base_runeUpgrade rows.
    /// </summary>
    public int type { get; set; }

    /// <summary>
    /// The cards that calling it up takes.
    /// </summary>
    public int callNum { get; set; }
}
