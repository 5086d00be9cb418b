/// <summary>
/// The daily mission boxes (user_mission_box): status holds one a box, 0 shut, 1 to open, 2 opened.
/// </summary>
public class User_mission_box
{
    public string[] status { get; set; }
}
