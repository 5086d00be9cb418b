using LitJson;

/// <summary>
/// The tower (user_copyActivity_tower, user_tower). Its rows are read only through GetMainTower
/// and getCurrLayer, and no file says which row each of them picks, so nothing is kept.
/// </summary>
public class Port_tower : IPort
{
    public void Load(JsonData json)
    {
    }

    public void LoadTower(JsonData json)
    {
    }

    public void Destroy()
    {
    }
}
