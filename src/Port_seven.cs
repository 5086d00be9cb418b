using LitJson;

/// <summary>
/// The seven-day event: its end and award times. No file reads its rows (base_seven, user_seven,
/// user_seven_games_shop), so their loads keep nothing.
/// </summary>
public class Port_seven : IPort
{
    public int sevenActEndTime;
    public int sevenActAwardTime;

    public void LoadBaseSeven(JsonData json)
    {
    }

    public void Load(JsonData json)
    {
    }

    public void LoadShop(JsonData json)
    {
    }

    public void Destroy()
    {
        sevenActEndTime = 0;
        sevenActAwardTime = 0;
    }
}
