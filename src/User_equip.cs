using System.Collections.Generic;

/// <summary>
/// A piece of equipment (user_equip, updateEquips), by its own id; eid is its base id, position
/// the hero wearing it (0 in the bag).
/// </summary>
public class User_equip
{
    public int id { get; set; }
    public int eid { get; set; }
    public int lv { get; set; }
    public int rank { get; set; }
    public int energy { get; set; }
    public int position { get; set; }

    /// <summary>
    /// Its gem slots, one entry each: a gem's base id, "0" empty, "-1" not open.
    /// </summary>
    public string[] gem { get; set; } = new string[0];

    /// <summary>
    /// The gems set in it, by slot.
    /// </summary>
    public Dictionary<int, User_gem> Gems
    {
        get
        {
            Dictionary<int, User_gem> gems = new Dictionary<int, User_gem>();
            for (int i = 0; i < gem.Length; i++)
            {
                if (int.Parse(gem[i]) > 0)
                {
                    gems.Add(i, new User_gem { gid = int.Parse(gem[i]), num = 1 });
                }
            }
            return gems;
        }
    }

    /// <summary>
    /// Its place among pieces of a slot, strongest last: quality first, then level.
    /// </summary>
    public int SortOrder
    {
        get { return BaseEquip.quality * 1000 + lv; }
    }

    /// <summary>
    /// The equipment's values, from its base row.
    /// </summary>
    public Property BaseProperty
    {
        get
        {
            Property property = new Property();
            property.InitValueFromJson(BaseEquip.property, string.Empty, false, false);
            return property;
        }
    }
    /// <summary>
    /// The bonus of its refine rank, from the base_equip_refine row of its rank and quality; 0
    /// before the first rank.
    /// </summary>
    public float RankCoefficient
    {
        get
        {
            if (rank == 0)
            {
                return 0f;
            }
            Base_equip_refine refine = Singleton.Instance.DBH.SelectFirstDB<Base_equip_refine>("base_equip_refine", "`rank`=" + rank + " AND `quality`=" + BaseEquip.quality, string.Empty);
            return refine == null ? 0f : refine.coefficient;
        }
    }
    public Base_equip BaseEquip
    {
        get { return Singleton.Instance.DBH.GetBaseData<Base_equip>(eid); }
    }

    /// <summary>
    /// The level row of the equipment's quality.
    /// </summary>
    public Base_equip_lv BaseEquipLv
    {
        get
        {
            int quality = BaseEquip.quality;
            return DataPort.equip.ListBaseEquipLv.Find(d => d.quality == quality);
        }
    }
}
