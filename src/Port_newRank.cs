using LitJson;

/// <summary>
/// The daily rank (user_newRank).
/// </summary>
public class Port_newRank : IPort
{
    public User_newRank userNewRank;
    public System.Action<User_newRank> OnValueChange;

    public void Load(JsonData json)
    {
        userNewRank = JsonRow.Fill(new User_newRank(), json);
        // Listeners are told once the new object is in place; Destroy does not notify them.
        if (OnValueChange != null)
        {
            OnValueChange(userNewRank);
        }
    }

    public void Destroy()
    {
        userNewRank = null;
    }
}
