using LitJson;

/// <summary>
/// The daily rank (user_newRank).
/// </summary>
public class Port_newRank : IPort
{
    public User_newRank userNewRank;

    public void Load(JsonData json)
    {
        userNewRank = JsonRow.Fill(new User_newRank(), json);
    }

    public void Destroy()
    {
        userNewRank = null;
    }
}
