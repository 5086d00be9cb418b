/// <summary>
/// The action treasure-dig record (user_activity_action): status is a comma list.
/// </summary>
public class User_activity_action
{
    public string[] status { get; set; }
}
