/// <summary>
/// An item in the bag (user_item): its base id and count.
/// </summary>
public class User_item
{
    public int iid { get; set; }
    public int num { get; set; }

    public User_item Copy()
    {
        return (User_item)MemberwiseClone();
    }

    public Base_item BaseItem
    {
        get { return Singleton.Instance.DBH.GetBaseData<Base_item>(iid); }
    }
}
