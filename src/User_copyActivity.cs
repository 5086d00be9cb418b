/// <summary>
/// An activity section (user_copyActivity), by its copy id.
/// </summary>
public class User_copyActivity
{
    public int id { get; set; }
    public string starMissionStatus { get; set; }
    public Base_copyActivity baseData
    {
        get { return Singleton.Instance.DBH.GetBaseData<Base_copyActivity>(id); }
    }
}
