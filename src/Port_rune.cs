using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// The runes held (user_rune), and the rune tables a hero's rune slots read.
/// </summary>
public class Port_rune : IPort
{
    private List<User_rune> list = new List<User_rune>();

    /// <summary>
    /// Told when a reply has changed the runes held.
    /// </summary>
    public Action onValueChangedN;

    public User_rune getUserRune(int id)
    {
        return list.Find(d => d.rid == id);
    }

    public Base_rune SelectFirstBase(int id)
    {
        return Singleton.Instance.DBH.GetBaseData<Base_rune>(id);
    }

    /// <summary>
    /// The rune set of a rank (grow) for a kind of hero (type).
    /// </summary>
    public Base_runeUpgrade SelectFirstBaseRuneUpgrade(int grow, int type)
    {
        return Singleton.Instance.DBH.dbManager.dbManager.QueryFirst<Base_runeUpgrade>("SELECT * FROM `base_runeUpgrade` WHERE `grow`=? AND `type`=?", grow, type);
    }

    /// <summary>
    /// The runes that the slot (index) of the hero's next rank takes.
    /// </summary>
    public int GetNeedRuneNum(int index, User_pet up)
    {
        return SelectFirstBaseRuneUpgrade(up.upgrade + 1, up.BasePet.type).runeNumList[index];
    }

    /// <summary>
    /// Every rune slot of the hero is filled, so the rank can rise.
    /// </summary>
    public bool isCheckWearRuneEnough(User_pet up)
    {
        return Array.TrueForAll(up.rune, d => d != "0");
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.rid);
        if (onValueChangedN != null)
        {
            onValueChangedN();
        }
    }

    public void Destroy()
    {
        list.Clear();
    }
}
