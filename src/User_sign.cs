/// <summary>
/// The sign-in record (user_sign): day and week status lists, times and counts.
/// </summary>
public class User_sign
{
    public string[] daysStatus { get; set; }
    public string[] weekStatus { get; set; }
    public int daysTime { get; set; }
    public int weekTime { get; set; }
    public int daysSignNum { get; set; }
    public int weekSignNum { get; set; }
}
