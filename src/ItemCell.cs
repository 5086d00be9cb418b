/// <summary>
/// An item cell, as IItemCells names it: only the type of its click handler is used.
/// </summary>
public class ItemCell
{
    public delegate void OnClickItemCell();
}
