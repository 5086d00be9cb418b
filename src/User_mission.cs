/// <summary>
/// A story mission (user_mission, updateMission), by its base id mid.
/// </summary>
public class User_mission
{
    public int mid { get; set; }
    public int status { get; set; }
    public int progress { get; set; }
    public bool isReceive { get; set; }

    public Base_mission BaseMission
    {
        get { return Singleton.Instance.DBH.GetBaseData<Base_mission>(mid); }
    }
}
