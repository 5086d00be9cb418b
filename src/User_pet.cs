/// <summary>
/// A hero or the role (user_pet), by its base id pid; rune and godGem are comma lists.
/// </summary>
public class User_pet
{
    public int pid { get; set; }
    public int lv { get; set; }
    public int position { get; set; }
    public int positionMaid { get; set; }
    public int grow { get; set; }
    public int upgrade { get; set; }
    public int card { get; set; }
    public string[] rune { get; set; }
    public string[] godGem { get; set; }
}
