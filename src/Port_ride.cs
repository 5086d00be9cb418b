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
            if (pet.rid != 0 && (pid == -1 || pet.pid == pid))
            {
                return pet.UserRide;
            }
        }
        return null;
    }

    /// <summary>
    /// The mount ridden in the maids' formation, or null.
    /// </summary>
    public User_ride GetUserRidesInMaid()
    {
        return GetEquipedUserRide(FormationType.MAID, -1);
    }

    public User_ride GetUserRideId(int rid)
    {
        return list.Find(d => d.rid == rid);
    }

    /// <summary>
    /// The player's rides; with isEgg the eggs not hatched yet (lv 0) too.
    /// </summary>
    public List<User_ride> GetUserRides(bool isEgg)
    {
        return isEgg ? list : list.FindAll(d => d.lv > 0);
    }

    /// <summary>
    /// The gold that raising a ride to lv takes: its coin a level.
    /// </summary>
    public int GetRideNextCostCoin(Base_ride baseRide, int lv)
    {
        return (int)(baseRide.coin * lv);
    }

    /// <summary>
    /// The food that raising a ride to lv takes: its food a level.
    /// </summary>
    public int GetRideNextCostFood(Base_ride baseRide, int lv)
    {
        return (int)(baseRide.food * lv);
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
