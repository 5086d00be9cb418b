using LitJson;

/// <summary>
/// Farms (user_farm, friend_farm, user_wish, friend, user_social_visit). No file reads a column
/// of these rows, so nothing is kept.
/// </summary>
public class Port_farm : IPort
{
    public void Load(JsonData json)
    {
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
    }
}
