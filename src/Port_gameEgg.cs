using LitJson;

/// <summary>
/// The egg game (EggFreshTime, base_plan_egg, user_plan_egg_item, user_plan_egg). No file reads
/// a column of these rows, so nothing is kept.
/// </summary>
public class Port_gameEgg : IPort
{
    public void LoadRefreshTime(JsonData json)
    {
    }

    public void LoadBaseData(JsonData json)
    {
    }

    public void LoadUserEggItem(JsonData json)
    {
    }

    public void LoadUserData(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
