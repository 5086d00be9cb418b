using System.Collections.Generic;
using LitJson;

/// <summary>
/// The bag's items (user_item).
/// </summary>
public class Port_item : IPort
{
    private List<User_item> list = new List<User_item>();

    public User_item GetUserBag(int id)
    {
        return list.Find(d => d.iid == id);
    }

    public List<User_item> GetAllUserBag()
    {
        return list;
    }

    /// <summary>
    /// The items whose base type is one of types.
    /// </summary>
    public List<User_item> GetAllUserByType(int[] types)
    {
        return list.FindAll(d => System.Array.IndexOf(types, d.BaseItem.type) != -1);
    }

    /// <summary>
    /// The exp bottles held (BaseIDSet.ITEM_EXP_BOTTLE).
    /// </summary>
    public List<User_item> GetAllExpBottle()
    {
        return list.FindAll(d => d.num > 0 && System.Array.IndexOf(BaseIDSet.ITEM_EXP_BOTTLE, d.iid) != -1);
    }

    /// <summary>
    /// The refine dust in the bag (BaseIDSet.ITEM_EQUIP_REFINE_DUST).
    /// </summary>
    public List<User_item> GetAllEquipRefineDust()
    {
        return list.FindAll(d => System.Array.IndexOf(BaseIDSet.ITEM_EQUIP_REFINE_DUST, d.iid) != -1);
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.iid);
    }

    public void Destroy()
    {
        list.Clear();
    }
}
