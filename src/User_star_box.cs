/// <summary>
/// The star boxes taken in a chapter (user_star_box): openBox is a comma list.
/// </summary>
public class User_star_box
{
    public int cid { get; set; }
    public int copyType { get; set; }
    public string openBox { get; set; }
}
