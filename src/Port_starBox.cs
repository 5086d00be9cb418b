using System.Collections.Generic;
using LitJson;

/// <summary>
/// The star boxes taken in each chapter (user_star_box).
/// </summary>
public class Port_starBox : IPort
{
    private List<User_star_box> list = new List<User_star_box>();

    public User_star_box GetUserStarBoxByCid(int cid, int copyType)
    {
        return list.Find(d => d.cid == cid && d.copyType == copyType);
    }

    public void Load(JsonData json)
    {
        list = JsonRow.List<User_star_box>(json);
    }

    public void Destroy()
    {
        list.Clear();
    }
}
