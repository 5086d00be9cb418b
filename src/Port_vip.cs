using System.Collections.Generic;
using LitJson;

/// <summary>
/// VIP levels: the base_vip table. No file reads a column of the player's VIP letters
/// (user_vip), so Load keeps nothing.
/// </summary>
public class Port_vip : IPort
{
    private List<Base_vip> listBase;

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

    public void Load(JsonData json)
    {
    }

    public void Destroy()
    {
        listBase = null;
    }
}
