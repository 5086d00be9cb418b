/// <summary>
/// A daily mission (user_mission_daily, updateMissionDaily), by its base id mid.
/// </summary>
public class User_mission_daily
{
    public int mid { get; set; }
    public int status { get; set; }
}
