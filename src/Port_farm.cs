using System.Collections.Generic;
using LitJson;

/// <summary>
/// Farms: the player's fields (user_farm). No file reads a column of friend_farm, user_wish,
/// friend or user_social_visit, so their loads keep nothing.
/// </summary>
public class Port_farm : IPort
{
    private List<User_farm> list = new List<User_farm>();

    /// <summary>
    /// A field whose crop is ripe: sown (time above 0) and its time come.
    /// </summary>
    public bool isCanGather()
    {
        return list.Exists(d => d.time > 0 && d.time <= Singleton.Instance.curServerTime);
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.id);
    }

    public void LoadFriendFarm(JsonData json)
    {
    }

    public void LoadWish(JsonData json)
    {
    }

    public void LoadFriend(JsonData json)
    {
    }

    public void LoadSocialVisit(JsonData json)
    {
    }

    public void Destroy()
    {
        list.Clear();
    }
}
