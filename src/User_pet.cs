using System.Collections.Generic;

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

    /// <summary>
    /// One comma list of gem slots a god (a JSON array): a gem id, "0" empty, "-1" shut.
    /// </summary>
    public string[] godGem { get; set; }

    /// <summary>
    /// Its skills, "sid:lv" each (lv 0: not learned yet).
    /// </summary>
    public string[] skill { get; set; } = new string[0];

    /// <summary>
    /// The base id of the ride it rides.
    /// </summary>
    public int rid { get; set; }
    public int fight { get; set; }

    /// <summary>
    /// Whether it is the player's own hero.
    /// </summary>
    public bool IsRole()
    {
        return pid == DataPort.user.data.roleId;
    }

    public Base_pet BasePet
    {
        get { return Singleton.Instance.DBH.GetBaseData<Base_pet>(pid); }
    }

    public User_ride UserRide
    {
        get { return DataPort.ride.GetUserRideId(rid); }
    }

    public List<User_skill> Skills
    {
        get
        {
            List<User_skill> list = new List<User_skill>();
            foreach (string entry in skill)
            {
                string[] parts = entry.ToArray(':', true, true);
                list.Add(new User_skill(0, pid, int.Parse(parts[0]), int.Parse(parts[1])));
            }
            return list;
        }
    }

    /// <summary>
    /// The equipment it wears: the pieces at its position (none off the lineup).
    /// </summary>
    public List<User_equip> Equips
    {
        get { return position > 0 ? DataPort.equip.GetUserEquipList(position) : new List<User_equip>(); }
    }
}
