/// <summary>
/// What the copy selection (CopySelect) opens on.
/// </summary>
public class Vo_CopySelect
{
    public OrderActivCopyVo orderActiv;
    public OrderCopyVo order;

    public Vo_CopySelect(OrderCopyVo order)
    {
        this.order = order;
    }

    public Vo_CopySelect(OrderActivCopyVo orderActiv)
    {
        this.orderActiv = orderActiv;
    }
}
