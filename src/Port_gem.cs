using System.Collections.Generic;
using LitJson;

/// <summary>
/// The bag's gems (user_gem).
/// </summary>
public class Port_gem : IPort
{
    private List<User_gem> list = new List<User_gem>();
    private List<Base_gem> listBaseGem;

    /// <summary>
    /// Every base_gem row, read once.
    /// </summary>
    public List<Base_gem> ListBaseGem
    {
        get
        {
            if (listBaseGem == null)
            {
                // Read on the first get and kept until Destroy drops it; after that, the next get
                // reads base_gem again.
                listBaseGem = Singleton.Instance.DBH.SelectDB<Base_gem>("base_gem", string.Empty, string.Empty);
            }
            return listBaseGem;
        }
    }

    public List<User_gem> GetAllUserGem()
    {
        // Returns the live list itself, which Load and Destroy change in place.
        return list;
    }

    public User_gem GetUserGemByGid(int gid)
    {
        return list.Find(d => d.gid == gid);
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.gid);
    }

    public void Destroy()
    {
        list.Clear();
        listBaseGem = null;
    }
}
