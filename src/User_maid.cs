/// <summary>
/// A maid (user_maid), by its base id mid.
/// </summary>
public class User_maid
{
    public int mid { get; set; }
    public int lv { get; set; }
    public int ET { get; set; }
    public int giftlv { get; set; }
    public int goldlv { get; set; }
    public int boxlv { get; set; }

    public Base_maid baseData
    {
        get { return Singleton.Instance.DBH.GetBaseData<Base_maid>(mid); }
    }
}
