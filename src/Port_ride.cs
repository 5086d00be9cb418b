using System.Collections.Generic;

/// <summary>
/// Rides: the base_ride table.
/// </summary>
public class Port_ride : IPort
{
    private List<Base_ride> listBase;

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

    public void Destroy()
    {
        listBase = null;
    }
}
