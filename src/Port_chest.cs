using LitJson;

/// <summary>
/// The treasure bay (user_chest).
/// </summary>
public class Port_chest : IPort
{
    public User_chest userChest;

    public void LoadUserChest(JsonData json)
    {
        userChest = JsonRow.Fill(new User_chest(), json);
    }

    public void Destroy()
    {
        userChest = null;
    }
}
