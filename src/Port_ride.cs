using System.Collections.Generic;
using LitJson;

/// <summary>
/// Rides: the base_ride table and the player's rides (user_ride).
/// </summary>
public class Port_ride : IPort
{
    private List<Base_ride> listBase;
    private List<User_ride> list = new List<User_ride>();

    /// <summary>
    /// Every base_ride row, read once.
    /// </summary>
    public List<Base_ride> ListBase
    {
        get
        {
            if (listBase == null)
            {
                listBase = Singleton.Instance.DBH.SelectDB<Base_ride>("base_ride", string.Empty, string.Empty);
            }
            return listBase;
        }
    }

    public Base_ride SelectFirstBase(int rid)
    {
        return ListBase.Find(d => d.id == rid);
    }

    /// <summary>
    /// The mount ridden in a formation: the first hero there riding one; null when none does.
    /// </summary>
    public User_ride GetEquipedUserRide(FormationType formation, int pid)
    {
        foreach (User_pet pet in DataPort.pet.GetUserPetsInPosition(formation))
        {
            if (pet.ride != 0 && (pid == -1 || pet.pid == pid))
            {
                return pet.UserRide;
            }
        }
        return null;
    }

    public User_ride GetUserRideId(int rid)
    {
        return list.Find(d => d.rid == rid);
    }

    public void Load(JsonData json)
    {
        JsonRow.Merge(list, json, d => d.rid);
    }

    public void Destroy()
    {
        listBase = null;
        list.Clear();
    }
}
