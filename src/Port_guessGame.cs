using LitJson;

/// <summary>
/// Dice guesses (user_craps).
/// </summary>
public class Port_guessGame : IPort
{
    private User_craps userCraps;

    /// <summary>
    /// Guesses are left today: fewer made than the VIP level allows (crapsNum).
    /// </summary>
    public bool IsHasTimes()
    {
        int made = userCraps == null ? 0 : userCraps.num;
        return made < DataPort.vip.SelectFirstBase(DataPort.user.data.vip).crapsNum;
    }

    public void Load(JsonData json)
    {
        userCraps = JsonRow.Fill(new User_craps(), json);
    }

    public void Destroy()
    {
        userCraps = null;
    }
}
