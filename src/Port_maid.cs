using System.Collections.Generic;
using LitJson;

/// <summary>
/// Maids (user_maid) and their trips (user_maid_travel, user_maid_travelDel). No file reads a
/// column of the raid log (user_maid_snatch_log) or a friend's maid (omaid), so their loads keep
/// nothing.
/// </summary>
public class Port_maid : IPort
{
    private List<User_maid> list = new List<User_maid>();
    private List<User_maidTravel> travels = new List<User_maidTravel>();

    /// <summary>
    /// The trips a maid can make in a queue.
    /// </summary>
    public int travelMaxNum = 3;

    public List<User_maid> GetDataAll()
    {
        return list;
    }

    /// <summary>
    /// The trips made whose awards are not taken yet (user_maid_travel).
    /// </summary>
    public List<User_maidTravel> GetDataAllTravel()
    {
        return travels;
    }

    /// <summary>
    /// A maid unlocked (lv 1 or more).
    /// </summary>
    public bool IsHasLeastOneMaid()
    {
        return list.Exists(d => d.lv > 0);
    }

    /// <summary>
    /// An unlocked maid below her base max level.
    /// </summary>
    public bool IsHasLeasetOneCanLvUpMaid()
    {
        return list.Exists(d => d.lv > 0 && d.lv < d.baseData.max);
    }

    /// <summary>
    /// The maid out on trips: the unlocked one whose queue ends last (ET), or null.
    /// </summary>
    public User_maid GetCurrMaid()
    {
        User_maid current = null;
        foreach (User_maid maid in list)
        {
            if (maid.lv > 0 && (current == null || maid.ET > current.ET))
            {
                current = maid;
            }
        }
        return current;
    }

    /// <summary>
    /// Of the trips kept, those among the first numOver of the queue, which are over.
    /// </summary>
    public int getNumTravelOver(int numOver)
    {
        return System.Math.Min(numOver, travels.Count);
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.mid);
    }

    public void LoadTravel(JsonData json)
    {
        JsonRow.Merge(travels, json, d => d.id);
    }

    /// <summary>
    /// Drops the trips of the reply's rows, by id.
    /// </summary>
    public void deleteTravel(JsonData json)
    {
        foreach (User_maidTravel gone in JsonRow.List<User_maidTravel>(json))
        {
            travels.RemoveAll(d => d.id == gone.id);
        }
    }

    public void LoadLog(JsonData json)
    {
    }

    public void AddUserDataFriend(JsonData json)
    {
    }

    public void Destroy()
    {
        list.Clear();
        travels.Clear();
    }
}
