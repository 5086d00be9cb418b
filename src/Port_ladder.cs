using LitJson;

/// <summary>
/// The ladder (user_ladder).
/// </summary>
public class Port_ladder : IPort
{
    public User_ladder userLadder;

    public void Load(JsonData json)
    {
        // Each load replaces the whole object instead of updating it.
        userLadder = JsonRow.Fill(new User_ladder(), json);
    }

    public void Destroy()
    {
        userLadder = null;
    }
}
