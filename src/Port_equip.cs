using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// Equipment (user_equip, updateEquips) and the base_equip_lv table.
/// </summary>
public class Port_equip : IPort
{
    private List<User_equip> list = new List<User_equip>();
    private List<Base_equip_lv> listBaseEquipLv;
    private List<Base_equip_refine> listBaseEquipRefine;

    public Action OnValueChange;

    /// <summary>
    /// Every base_equip_refine row, read once.
    /// </summary>
    public List<Base_equip_refine> ListBaseEquipRefine
    {
        get
        {
            if (listBaseEquipRefine == null)
            {
                listBaseEquipRefine = Singleton.Instance.DBH.SelectDB<Base_equip_refine>("base_equip_refine", string.Empty, string.Empty);
            }
            return listBaseEquipRefine;
        }
    }

    public List<Base_equip_lv> ListBaseEquipLv
    {
        get
        {
            if (listBaseEquipLv == null)
            {
                listBaseEquipLv = Singleton.Instance.DBH.SelectDB<Base_equip_lv>("base_equip_lv", string.Empty, string.Empty);
            }
            return listBaseEquipLv;
        }
    }

    /// <summary>
    /// The equipment worn by the hero at that position (0: in the bag).
    /// </summary>
    public List<User_equip> GetUserEquipList(int position)
    {
        return list.FindAll(d => d.position == position);
    }

    /// <summary>
    /// The pieces of that career and slot type, worn (isDress) or in the bag.
    /// </summary>
    public List<User_equip> GetUserEquipList(int career, int type, bool isDress)
    {
        return list.FindAll(d => d.BaseEquip.career == career && d.BaseEquip.type == type && (d.position > 0) == isDress);
    }

    /// <summary>
    /// All the pieces of that career and slot type, strongest (SortOrder) first.
    /// </summary>
    public List<User_equip> GetUserEquipListOrderByFightPower(int career, int type)
    {
        List<User_equip> pieces = list.FindAll(d => d.BaseEquip.career == career && d.BaseEquip.type == type);
        pieces.Sort((a, b) => b.SortOrder.CompareTo(a.SortOrder));
        return pieces;
    }

    /// <summary>
    /// The strongest piece of that career and slot type, worn (isDress) or in the bag; null for none.
    /// </summary>
    public User_equip GetMostPowerfulEquip(int career, int type, bool isDress)
    {
        User_equip best = null;
        foreach (User_equip ue in GetUserEquipList(career, type, isDress))
        {
            if (best == null || ue.SortOrder > best.SortOrder)
            {
                best = ue;
            }
        }
        return best;
    }

    /// <summary>
    /// A stronger piece for the same career and slot waits in the bag.
    /// </summary>
    public bool IsHasMostPowerEquipCanDress(User_equip ue)
    {
        User_equip best = GetMostPowerfulEquip(ue.BaseEquip.career, ue.BaseEquip.type, false);
        return best != null && best.SortOrder > ue.SortOrder;
    }

    public bool IsEquipHasSlotEmpty(User_equip ue)
    {
        return Array.IndexOf(ue.gem, "0") != -1;
    }

    /// <summary>
    /// The slot's gem has a next stone and the bag holds two of it to raise it, as a hero's gem slot
    /// reads it.
    /// </summary>
    public bool IsEquipSlotCanUpgrade(User_equip ue, User_gem gem)
    {
        User_gem held = DataPort.gem.GetUserGemByGid(gem.gid);
        return gem.BaseGem.nextStoneID != 0 && held != null && held.num >= 2;
    }

    /// <summary>
    /// The piece is below twice the role's level, the strengthen cap.
    /// </summary>
    public bool IsCanRiseEquip(User_equip ue)
    {
        return ue.lv < DataPort.user.Role.lv * 2;
    }

    /// <summary>
    /// The gold covers the piece's next level: its level row's coin, growing by coe a level.
    /// </summary>
    public bool IsEquipMaterialAllEnough(User_equip ue)
    {
        Base_equip_lv row = ue.BaseEquipLv;
        return DataPort.user.data.gold >= row.coin * Mathf.Pow(row.coe, ue.lv);
    }

    /// <summary>
    /// The gold covers a first level of the cheapest level row.
    /// </summary>
    public bool IsEquipStrengthenMatEnough()
    {
        return ListBaseEquipLv.Exists(d => DataPort.user.data.gold >= d.coin);
    }

    /// <summary>
    /// The values of a base equipment, one "name:value" a line.
    /// </summary>
    public string BasePropertyStr(Base_equip baseEquip, int lv)
    {
        Property property = new Property();
        property.InitValueFromJson(baseEquip.property, string.Empty, false, false);
        return property.ToStringArray(":", false).ToString("\n");
    }
    /// <summary>
    /// Merges the rows and tells OnValueChange. At the login the equips come before the heroes,
    /// whose own load then tells the red dots of the role's equips.
    /// </summary>
    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.id);
        if (OnValueChange != null && DataPort.pet.GetAllUserPet().Count > 0)
        {
            OnValueChange();
        }
    }

    public void Destroy()
    {
        list.Clear();
        listBaseEquipLv = null;
        listBaseEquipRefine = null;
    }
}
