using System.Collections.Generic;
using LitJson;

/// <summary>
/// Maids (user_maid), their trips (user_maid_travel, user_maid_travelDel), the raid log
/// (user_maid_snatch_log) and the other players' maids that can be raided (omaid).
/// </summary>
public class Port_maid : IPort
{
    private List<User_maid> list = new List<User_maid>();
    private List<User_maidTravel> travels = new List<User_maidTravel>();
    private List<User_maidSnatchLog> logs = new List<User_maidSnatchLog>();
    private List<User_maidOut> friends = new List<User_maidOut>();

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
    public bool IsHasLeastOneCanLvUpMaid()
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
        JsonRow.Merge(logs, json, d => d.id);
    }

    /// <summary>
    /// The raid log, newest first.
    /// </summary>
    public List<User_maidSnatchLog> GetDataAllLog()
    {
        logs.Sort((a, b) => b.time.CompareTo(a.time));
        return logs;
    }

    public void AddUserDataFriend(JsonData json)
    {
        for (int i = 0; i < json.Count; i++)
        {
            User_maidOut friend = new User_maidOut(json[i]);
            friends.RemoveAll(d => d.uid == friend.uid);
            friends.Add(friend);
        }
    }

    /// <summary>
    /// The other players' maids that can be raided.
    /// </summary>
    public List<User_maidOut> GetDataAllFriend()
    {
        return friends;
    }

    /// <summary>
    /// A raid's award, a comma list of gold, gift and box ("300,2,1"), as three texts; those
    /// missing are "0".
    /// </summary>
    public string[] getAward(string award)
    {
        string[] parts = (award ?? string.Empty).ToArray(',', true, true);
        string[] result = new string[] { "0", "0", "0" };
        for (int i = 0; i < parts.Length && i < result.Length; i++)
        {
            result[i] = parts[i];
        }
        return result;
    }

    public void Destroy()
    {
        list.Clear();
        travels.Clear();
        logs.Clear();
        friends.Clear();
    }
}
