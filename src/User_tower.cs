/// <summary>
/// The player's tower record (user_tower): the part swept before (oldpart), the tries left (num),
/// the week box won (box) and whether it is taken (isGet).
/// </summary>
public class User_tower
{
    public int oldpart { get; set; }
    public int num { get; set; }
    public int box { get; set; }
    public int isGet { get; set; }
}
