using System.Collections.Generic;
using LitJson;

/// <summary>
/// Equipment (user_equip, updateEquips) and the base_equip_lv table.
/// </summary>
public class Port_equip : IPort
{
    private List<User_equip> list = new List<User_equip>();
    private List<Base_equip_lv> listBaseEquipLv;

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
    /// The values of a base equipment, one "name:value" a line.
    /// </summary>
    public string BasePropertyStr(Base_equip baseEquip, int lv)
    {
        Property property = new Property();
        property.InitValueFromJson(baseEquip.property, string.Empty, false, false);
        return property.ToStringArray(":", false).ToString("\n");
    }
    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.id);
    }

    public void Destroy()
    {
        list.Clear();
        listBaseEquipLv = null;
    }
}
