/// <summary>
/// The box machine (user_box_pump): the server time its next free draw comes.
/// </summary>
public class User_box_pump
{
    public int freeTime { get; set; }
}
