/// <summary>
/// A daily mission (user_mission_daily, updateMissionDaily), by its base id mid.
/// </summary>
public class User_mission_daily
{
    public int mid { get; set; }
    public int status { get; set; }
    public int progress { get; set; }

    public Base_mission_daily BaseMissionDaily
    {
        get { return Singleton.Instance.DBH.GetBaseData<Base_mission_daily>(mid); }
    }
}
