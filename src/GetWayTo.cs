/// <summary>
/// The view of where to get an item; a route leads to a kind of place.
/// </summary>
public class GetWayTo : UIView
{
    public enum GoToType
    {
        Copy
    }

    public class GetWayToVo
    {
        public bool isOpen;
    }
}
