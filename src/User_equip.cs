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
