using System.Collections.Generic;
using LitJson;

/// <summary>
/// The sign-in record (user_sign).
/// </summary>
public class Port_sign : IPort
{
    private List<User_sign> list = new List<User_sign>();

    /// <summary>
    /// Whether the player has entered the game since it started.
    /// </summary>
    public static bool isLand;

    public List<User_sign> GetDataAll()
    {
        return list;
    }

    /// <summary>
    /// The base_sign rows of a type (1: the days, else the week).
    /// </summary>
    public List<Base_sign> BaseListBuyType(int type)
    {
        return Singleton.Instance.DBH.SelectDB<Base_sign>("base_sign", string.Empty, string.Empty).FindAll(d => d.type == type);
    }

    public void Load(JsonData json)
    {
        list = JsonRow.List<User_sign>(json);
    }

    public void Destroy()
    {
        list.Clear();
    }
}
