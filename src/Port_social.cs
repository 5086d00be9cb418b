using LitJson;

/// <summary>
/// Friends and flowers: the player's flower record (user_social).
/// </summary>
public class Port_social : IPort
{
    public User_social uSocial;

    /// <summary>
    /// The social notices not read yet.
    /// </summary>
    public int GetSocialNoticeNum()
    {
        return uSocial == null ? 0 : uSocial.notice;
    }

    public void LoadUserSocial(JsonData json)
    {
        uSocial = JsonRow.Fill(new User_social(), json);
    }

    public void Destroy()
    {
        uSocial = null;
    }
}
