using LitJson;

/// <summary>
/// The card draw: the points shop (user_box_points_shop). No file reads a column of the gift
/// boxes (user_box), the box machine (user_box_pump, user_box_show) or its points
/// (user_box_points), so their loads keep nothing.
/// </summary>
public class Port_box : IPort
{
    public User_box_points_shop boxPointsShopTW;

    public void LoadPointsShopTW(JsonData json)
    {
        boxPointsShopTW = JsonRow.Fill(new User_box_points_shop(), json);
    }

    public void Load(JsonData json)
    {
    }

    public void LoadTW(JsonData json)
    {
    }

    public void LoadBoxShowTW(JsonData json)
    {
    }

    public void LoadPointsTW(JsonData json)
    {
    }

    public void Destroy()
    {
        boxPointsShopTW = null;
    }
}
