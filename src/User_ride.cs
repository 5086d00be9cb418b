/// <summary>
/// A ride (user_ride), by its base id rid.
/// </summary>
public class User_ride
{
    public int rid { get; set; }
    public int lv { get; set; }
    public int hatchTime { get; set; }

    public Base_ride BaseRide
    {
        get { return Singleton.Instance.DBH.GetBaseData<Base_ride>(rid); }
    }
}
