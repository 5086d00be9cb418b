/*
 * Ride group row; Rides is filled on first read with every loaded ride whose groupId equals id,
 * then cached until the setter replaces it.
 */
using System.Collections.Generic;
using SimpleSQL;
public class Base_ride_group
{
    private List<Base_ride> rides;
	[PrimaryKey]
    public int id { get; set; }

    public int sort { get; set; }

    public List<Base_ride> Rides
    {
        get {
            if (rides == null) {
                rides = DataPort.ride.ListBase.FindAll(d=>d.groupId==id);
            }

            return rides; 
        }
        set 
        {
            rides = value;
        }
    }
}
