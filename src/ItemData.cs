/// <summary>
/// What an item cell shows (IItemCells.Data): no line reads a value of it, so it holds none.
/// </summary>
public class ItemData
{
}
