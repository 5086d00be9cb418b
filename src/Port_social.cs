using LitJson;

/// <summary>
/// Friends and flowers: the player's flower record (user_social).
/// </summary>
public class Port_social : IPort
{
    public User_social uSocial;

    public void LoadUserSocial(JsonData json)
    {
        uSocial = JsonRow.Fill(new User_social(), json);
    }

    public void Destroy()
    {
        uSocial = null;
    }
}
