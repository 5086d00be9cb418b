using LitJson;

/// <summary>
/// The card draw: its free draws (user_box), the box machine's (user_box_pump) and the points shop
/// (user_box_points_shop). No file reads a column of the box machine's show (user_box_show) or
/// its points (user_box_points), so their loads keep nothing; the points' load and the shop's tell
/// their listeners.
/// </summary>
public class Port_box : IPort
{
    public User_box_points_shop boxPointsShopTW;
    public System.Action<object> onValueChangedPointTW;
    public System.Action<object> onValueChangedPointShopTW;
    private User_box userBox;
    private User_box_pump boxPump;

    /// <summary>
    /// A free hero draw is there: its time has come.
    /// </summary>
    public bool IsHeroFree
    {
        get { return userBox != null && userBox.heroTime <= Singleton.Instance.curServerTime; }
    }

    public bool IsEquipFree
    {
        get { return userBox != null && userBox.equipTime <= Singleton.Instance.curServerTime; }
    }

    public bool IsDrawFree
    {
        get { return userBox != null && userBox.drawTime <= Singleton.Instance.curServerTime; }
    }

    /// <summary>
    /// The box machine's free hero draw (the TW version's) is there.
    /// </summary>
    public bool IsHeroFreeTW
    {
        get { return boxPump != null && boxPump.freeTime <= Singleton.Instance.curServerTime; }
    }

    public void LoadPointsShopTW(JsonData json)
    {
        boxPointsShopTW = JsonRow.Fill(new User_box_points_shop(), json);
        if (onValueChangedPointShopTW != null)
        {
            onValueChangedPointShopTW(boxPointsShopTW);
        }
    }

    public void Load(JsonData json)
    {
        userBox = JsonRow.Fill(new User_box(), json);
    }

    public void LoadTW(JsonData json)
    {
        boxPump = JsonRow.Fill(new User_box_pump(), json);
    }

    public void LoadBoxShowTW(JsonData json)
    {
    }

    public void LoadPointsTW(JsonData json)
    {
        if (onValueChangedPointTW != null)
        {
            onValueChangedPointTW(json);
        }
    }

    public void Destroy()
    {
        boxPointsShopTW = null;
        userBox = null;
        boxPump = null;
    }
}
