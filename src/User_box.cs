/// <summary>
/// The free draws (user_box): the server time each kind's next free draw comes.
/// </summary>
public class User_box
{
    public int heroTime { get; set; }
    public int equipTime { get; set; }
    public int drawTime { get; set; }
}
