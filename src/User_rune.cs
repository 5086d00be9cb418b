/// <summary>
/// Runes held (user_rune), by their base id rid.
/// </summary>
public class User_rune
{
    public int rid { get; set; }
    public int num { get; set; }
    public Base_rune BaseRune
    {
        get { return Singleton.Instance.DBH.GetBaseData<Base_rune>(rid); }
    }
}
