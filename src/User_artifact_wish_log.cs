/// <summary>
/// A wish in the log (user_artifact_wish_log), by its id: status 0 under way, 1 granted and
/// waiting to be taken.
/// </summary>
public class User_artifact_wish_log
{
    public int id { get; set; }
    public int status { get; set; }
}
