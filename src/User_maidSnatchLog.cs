/// <summary>
/// A raid on my maid (user_maid_snatch_log), by its id: who raided (name) and when (time).
/// </summary>
public class User_maidSnatchLog
{
    public int id { get; set; }
    public string name { get; set; }
    public int time { get; set; }
}
