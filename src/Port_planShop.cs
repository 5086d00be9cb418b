using LitJson;

/// <summary>
/// The plan shop (base_plan_shop, user_plan_shop). No file reads a column of these rows, so
/// nothing is kept.
/// </summary>
public class Port_planShop : IPort
{
    public void LoadShopBase(JsonData json)
    {
    }

    public void LoadActivityShop(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
