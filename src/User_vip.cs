/// <summary>
/// A VIP level's letter (user_vip): whether its award is taken.
/// </summary>
public class User_vip
{
    public int lv { get; set; }
    public bool isGet { get; set; }
}
