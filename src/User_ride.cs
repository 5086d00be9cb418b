/// <summary>
/// A ride (user_ride), by its base id rid.
/// </summary>
public class User_ride
{
    public int rid { get; set; }
    public int lv { get; set; }
    public int hatchTime { get; set; }
    public Base_ride BaseRide
    {
        get { return DataPort.ride.SelectFirstBase(rid); }
    }
    /// <summary>
    /// The mount's skill, at the mount's level.
    /// </summary>
    public User_skill UserSkill
    {
        get
        {
            User_skill us = new User_skill(-1, 0, BaseRide.skillId, lv);
            us.equip = 5;
            return us;
        }
    }
}
