using System.Collections.Generic;

/// <summary>
/// Tables read whole, once.
/// </summary>
public class BaseDataManager
{
    /// <summary>
    /// Built once when the type is first used, and shared by every caller.
    /// </summary>
    public static readonly BaseDataManager instance = new BaseDataManager();

    private List<Base_equip> listEquip;

    public List<Base_equip> ListEquip
    {
        get
        {
            // Reads base_equip on the first get only; every later get returns that same list
            // object.
            if (listEquip == null)
            {
                listEquip = Singleton.Instance.DBH.SelectDB<Base_equip>("base_equip", string.Empty, string.Empty);
            }
            return listEquip;
        }
    }
}
