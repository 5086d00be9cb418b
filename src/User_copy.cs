/// <summary>
/// A story section (user_copy), by its copy id.
/// </summary>
public class User_copy
{
    public int id { get; set; }
    public int chapter { get; set; }
    public string starMissionStatus { get; set; }
    public Base_copy baseData
    {
        get { return Singleton.Instance.DBH.GetBaseData<Base_copy>(id); }
    }
}
