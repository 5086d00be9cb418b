/// <summary>
/// A view that the copy selection opens on arrival, with its data.
/// </summary>
public class OrderActivCopyVo
{
    public string openViewName;
    public object openViewData;
}
