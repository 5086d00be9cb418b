/// <summary>
/// A wish in the log (user_artifact_wish_log), by its id, of the option wid: status 0 under way, 1 granted and
/// waiting to be taken.
/// </summary>
public class User_artifact_wish_log
{
    public int id { get; set; }
    public int status { get; set; }
    public int wid { get; set; }

    /// <summary>
    /// Its wish option (base_artifact_wish), by wid.
    /// </summary>
    public Base_artifact_wish BaseData
    {
        get { return Singleton.Instance.DBH.GetBaseData<Base_artifact_wish>(wid); }
    }
}
