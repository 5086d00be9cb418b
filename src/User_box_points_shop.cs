/// <summary>
/// The points shop offers (user_box_points_shop): comma lists of offer ids and their end times.
/// </summary>
public class User_box_points_shop
{
    public string rpid { get; set; }
    public int rtime { get; set; }
    public string opid { get; set; }
    public int otime { get; set; }
}
