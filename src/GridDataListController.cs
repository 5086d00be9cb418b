/// <summary>
/// A data list laid out as a grid.
/// </summary>
public class GridDataListController<T> : DataListController<T>
{
}
