/// <summary>
/// A gem in the bag (user_gem): its base id and count.
/// </summary>
public class User_gem
{
    public int gid { get; set; }
    public int num { get; set; }

    public Base_gem BaseGem
    {
        get { return Singleton.Instance.DBH.GetBaseData<Base_gem>(gid); }
    }
}
