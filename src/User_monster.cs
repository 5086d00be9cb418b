/// <summary>
/// A boss of the book (user_monster), by its id: status 1 when it can be activated.
/// </summary>
public class User_monster
{
    public int id { get; set; }
    public int status { get; set; }
}
