/// <summary>
/// What a common cell shows: an award in the form "type_id:count" ("i_1001:5", "gold:100"), or a
/// table or player row.
/// </summary>
public class CommonCellData
{
    public object originData;
    public string award = string.Empty;
    public string strType = string.Empty;
    public int id;
    public int num;
    public bool hideNum;

    public CommonCellData(object data, int index = 0)
    {
        string text = data as string;
        if (text == null)
        {
            FromRow(data);
            return;
        }
        string[] parts = text.ToArray(':', false, true);
        award = parts[0];
        num = parts.Length > 1 ? int.Parse(parts[1]) : 0;
        string[] key = award.ToArray('_');
        strType = key[0];
        id = key.Length > 1 ? int.Parse(key[1]) : 0;
        originData = Award2BaseData(strType, id);
    }

    /// <summary>
    /// A row, with the award type and id of its base row; a player's row with its count.
    /// </summary>
    void FromRow(object data)
    {
        originData = data;
        if (data is Base_item)
        {
            Set("i", ((Base_item)data).id);
        }
        else if (data is Base_equip)
        {
            Set("e", ((Base_equip)data).id);
        }
        else if (data is Base_pet)
        {
            Set("pf", ((Base_pet)data).id);
        }
        else if (data is Base_rune)
        {
            Set("f", ((Base_rune)data).id);
        }
        else if (data is User_item)
        {
            User_item item = (User_item)data;
            Set("i", item.iid);
            num = item.num;
        }
        else if (data is User_equip)
        {
            User_equip equip = (User_equip)data;
            Set("e", equip.eid);
        }
        else if (data is User_rune)
        {
            User_rune rune = (User_rune)data;
            Set("f", rune.rid);
            num = rune.num;
        }
    }

    void Set(string type, int rowId)
    {
        strType = type;
        id = rowId;
        award = type + "_" + rowId;
    }

    /// <summary>
    /// The base row shown: the row itself, or the base row of a player's row.
    /// </summary>
    public styleCell Style
    {
        get { return originData as styleCell ?? (id != 0 ? Award2BaseData(strType, id) as styleCell : null); }
    }

    /// <summary>
    /// The bundle of its icon.
    /// </summary>
    public string urlPicBundle
    {
        get { return "icon"; }
    }

    public string name
    {
        get { return Style != null ? Style.name : award; }
    }

    public string info
    {
        get { return Style != null ? Style.info : string.Empty; }
    }

    /// <summary>
    /// The table row of an award's type and id: equipment (e), pet (pf), rune (f), else an item.
    /// </summary>
    public static object Award2BaseData(string type, int id)
    {
        switch (type)
        {
            case "e":
                return Singleton.Instance.DBH.GetBaseData<Base_equip>(id);
            case "pf":
                return Singleton.Instance.DBH.GetBaseData<Base_pet>(id);
            case "f":
                return Singleton.Instance.DBH.GetBaseData<Base_rune>(id);
            default:
                return Singleton.Instance.DBH.GetBaseData<Base_item>(id);
        }
    }
}
