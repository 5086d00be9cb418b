using System.Collections.Generic;
using LitJson;

/// <summary>
/// VIP levels: the base_vip table, and the player's VIP letters (user_vip).
/// </summary>
public class Port_vip : IPort
{
    private List<Base_vip> listBase;
    private List<User_vip> list = new List<User_vip>();

    /// <summary>
    /// Every base_vip row, read once.
    /// </summary>
    public List<Base_vip> ListBase
    {
        get
        {
            if (listBase == null)
            {
                listBase = Singleton.Instance.DBH.SelectDB<Base_vip>("base_vip", string.Empty, string.Empty);
            }
            return listBase;
        }
    }

    /// <summary>
    /// The row of that VIP level.
    /// </summary>
    public Base_vip SelectFirstBase(int vip)
    {
        return ListBase.Find(d => d.lv == vip);
    }

    /// <summary>
    /// A letter of a VIP level the player has reached, not taken yet.
    /// </summary>
    public bool CanReceiveAwards()
    {
        return list.Exists(d => d.lv <= DataPort.user.data.vip && !d.isGet);
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.lv);
    }

    public void Destroy()
    {
        listBase = null;
        list.Clear();
    }
}
